/*
 * A drop-down list editor that creates its own editor element, which hooks the list element's
 * CreatingVisualItem and ItemDataBinding events once loaded.
 */
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Mitero.Library.Components
{
    public class TelerikDropDownListEditor : RadDropDownListEditor
    {
        /// <summary>
        /// The override makes every instance of this editor use TelerikDropDownListEditorElement.
        /// </summary>
        protected override RadElement CreateEditorElement()
        {
            return new TelerikDropDownListEditorElement();
        }
    }

    public class TelerikDropDownListEditorElement : RadDropDownListEditorElement
    {
        protected override void OnLoaded()
        {
            base.OnLoaded();
            ListElement.CreatingVisualItem += ListElement_CreatingVisualItem;
            ListElement.ItemDataBinding += ListElement_ItemDataBinding;
        }

        private void ListElement_ItemDataBinding(object sender, ListItemDataBindingEventArgs args)
        {
        }

        private void ListElement_CreatingVisualItem(object sender, CreatingVisualListItemEventArgs args)
        {
        }
    }
}
