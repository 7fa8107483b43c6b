/*
 * Keeps panel objects for one workbook control in added order, disposing them together and finding
 * one by exact runtime type.
 */
using System;
using System.Collections.Generic;

class PanelLib
{
    #region Private variables
    
    readonly WorkbookControl workbookControl;
    readonly List<PanelBase> panelModifiers;

    #endregion

    #region Constructor

    internal PanelLib(WorkbookControl workbookControl)
    {
      this.workbookControl = workbookControl;
      this.panelModifiers = new List<PanelBase>();
    }

    #endregion
        
    #region Internal methods
    
    internal int Count { get { return panelModifiers.Count; } }

    /// <summary>
    /// Disposal must come first, because once the list is emptied its entries can no longer be
    /// reached.
    /// </summary>
    internal void Clear()
    {
      DisposePanelModifiers();
      panelModifiers.Clear();
    }

    /// <summary>
    /// Unlike Clear, disposed entries stay listed, so Count and Find still return them.
    /// </summary>
    internal void ClearForNewEditing()
    {
      DisposePanelModifiers();
    }
    
    internal void DisposePanelModifiers()
    {
      for (int i = 0; i < Count; i++)
        panelModifiers[i].Dispose();
    }
        
    internal void Add(PanelBase panelModifier)
    {
      panelModifiers.Add(panelModifier);
    }
    
    /// <summary>
    /// First exact type match wins; subclasses don't match, and no match gives null.
    /// </summary>
    internal PanelBase Find(Type panelModifierType)
    {
      for (int i = 0; i < Count; i++)
      {
        PanelBase panelModifier = panelModifiers[i];
        if (panelModifier.GetType() == panelModifierType)
          return panelModifier;
      }
      return null;
    }
    
    #endregion
}
