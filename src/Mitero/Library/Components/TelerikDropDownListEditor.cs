/*
 * A drop-down list editor that builds a custom editor element. Once loaded, that element
 * subscribes handlers to its list element's visual-item creation and item data-binding events.
 */
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace Mitero.Library.Components
{
    public class TelerikDropDownListEditor : RadDropDownListEditor
    {
        protected override Telerik.WinControls.RadElement CreateEditorElement()
        {
            // Returning the subclass here is what makes the editor use the element below instead
            // of the stock one.
            return new TelerikDropDownListEditorElement();
        }
    }

    public class TelerikDropDownListEditorElement : RadDropDownListEditorElement 
    { 
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // ListElement is used only after base.OnLoaded has run.
            base.ListElement.CreatingVisualItem +=new CreatingVisualListItemEventHandler(ListElement_CreatingVisualItem);
            base.ListElement.ItemDataBinding +=new ListItemDataBindingEventHandler(ListElement_ItemDataBinding);

        }

        void ListElement_ItemDataBinding(object sender, ListItemDataBindingEventArgs args)
        {
        }

        void ListElement_CreatingVisualItem(object sender, CreatingVisualListItemEventArgs args)
        {
            
        }
    }
}
