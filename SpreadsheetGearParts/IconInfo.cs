/*
 * Collects distinct cell icons into a list with no duplicates. IconInfoDictionary builds one
 * IconInfo per call, filled through an icon getter, and adds it only when no equal entry exists,
 * assigning IDs in insertion order. IconInfo can also be filled from a 䣇 source. Two entries are
 * equal when their type and Icon match, and the type only records whether the icon's value is -1.
 * Sort orders entries by type and then by ID.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;

internal class IconInfo : IComparable, IEquatable<IconInfo>
{
    private readonly IconInfoDictionary _infos;
    private 㗄 _iconType;
    private Icon _icon;
    private int _id;
    internal IconInfo(IconInfoDictionary infos) { _infos = infos; }
    bool IEquatable<IconInfo>.Equals(IconInfo other) { return this.Equals(other); }
    internal bool Equals(IconInfo other)
    {
        return _iconType == other._iconType && _icon == other._icon;
    }
    public override int GetHashCode()  { return 䜳.샊((int)_iconType, (int)_icon); }
    internal 㗄 Type { get { return _iconType; } }
    internal Icon CellIcon { get { return _icon; } }
    internal int ID { get { return _id; } set { _id = value; } }
    internal void SetIconInfoAndID(__na6a636709932d061242f45c2 iconGetter, IRange iconRange)
    {
        int row = iconRange.Row;
        int column = iconRange.Column;
        斔 iconSet = 斔.샊;
        旹 iconValue = 旹.샊;
        bool iconFound = false;
        bool valueFound = false;
        // Of everything the getter fills by reference, only the value's 섯 icon is kept; the icon
        // set and both found flags are ignored.
        iconGetter.샊(row, column, ref iconSet, ref iconValue, ref iconFound, ref valueFound);
        _SetIconInfoAndID(iconValue.섯);
    }
    internal void SetIconInfoAndID(䣇 source)
    {
        _SetIconInfoAndID(source.솔());
    }
    private void _SetIconInfoAndID(Icon icon)
    {
        _icon = icon;
        // An icon whose numeric value is -1 gets type 섯 and any other icon gets 샊; AddIconInfo
        // uses this type to update its counters.
        _iconType = (int)_icon == -1 ? 㗄.섯 : 㗄.샊;
    }

    int IComparable.CompareTo(object other)
    {
        IconInfo otherInfo = (IconInfo)other;
        㗄 otherIconType = otherInfo.Type;
        if (_iconType < otherIconType)
            return -1;
        if (_iconType > otherIconType)
            return 1;
        int otherID = otherInfo.ID;
        if (_id < otherID)
            return -1;
        if (_id > otherID)
            return 1;
        return 0;
    }

    internal class IconInfoDictionary
    {
        List<IconInfo> infos = new List<IconInfo>();
        Dictionary<IconInfo, IconInfo> _infoDictionary = new Dictionary<IconInfo, IconInfo>();
        int _realIconCount;
        bool _containsEmptyIcons;
        internal IconInfo this[int index] { get { return infos[index]; } }

        internal int RealIconCount { get { return _realIconCount; } }
        internal int Count { get { return infos.Count; } }
        internal bool ContainsEmptyIcons { get { return _containsEmptyIcons; } }
        /// <summary>
        /// These counts include entries of type 섯, so a single -1 icon makes ContainsIcons true
        /// while RealIconCount stays 0.
        /// </summary>
        internal bool ContainsIcons { get { return Count > 0; } }
        internal bool ContainsMoreThanOneIcon { get { return Count > 1; } }

        internal void Clear() { infos.Clear(); _infoDictionary.Clear(); _realIconCount = 0; _containsEmptyIcons = false; }
        internal void SetIconInfoAndIDs(__na6a636709932d061242f45c2 iconGetter, IRange range)
        {
            IconInfo iconInfo = new IconInfo(this);
            iconInfo.SetIconInfoAndID(iconGetter, range);
            AddIconInfo(iconInfo);
        }
        internal void Sort() { infos.Sort(); }
        void AddIconInfo(IconInfo info)
        {
            if (false == _infoDictionary.ContainsKey(info))
            {
                // The ID is the count before insertion, so IDs run 0, 1, 2 in order of first
                // appearance, and a duplicate changes nothing.
                info.ID = Count;
                infos.Add( info );
                _infoDictionary.Add(info,info);
                switch (info.Type)
                {
                    case 㗄.샊:
                        _realIconCount++;
                        break;
                    case 㗄.섯:
                        _containsEmptyIcons = true;
                        break;
                }
            }
        }
    }
}
