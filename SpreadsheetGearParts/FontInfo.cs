/*
 * Collects distinct font-color and cell-fill descriptions for ranges into a list with no
 * duplicates that can be sorted. A FontInfoDictionary creates one FontInfo per call and fills it
 * from the range's font or interior. It adds the entry only if no equal one is already present,
 * and gives each new entry an ID equal to its position at insertion. Equality and hashing use only
 * the type value and the 쥸 fill, so IDs play no part in finding duplicates. Sort orders entries by
 * type and then by ID, while the dictionary counts entries per group of types.
 */
using System;
using System.Collections.Generic;
using SpreadsheetGear;

internal class FontInfo : IComparable, IEquatable<FontInfo>
{
    private readonly FontInfoDictionary _infos;
    private 㕟 _fontType;
    private 쥸 _fillInfo;
    private int _id;

    internal FontInfo(FontInfoDictionary infos) { _infos = infos; }

    bool IEquatable<FontInfo>.Equals(FontInfo other) { return this.Equals(other); }
    /// <summary>
    /// Compares the type and then the fill through 쥸's 샊 method; the ID is ignored, so entries with
    /// the same type and fill are equal whatever cell they came from.
    /// </summary>
    internal bool Equals(FontInfo other) {
        return _fontType == other._fontType &&
            _fillInfo.샊(other._fillInfo);
    }
    /// <summary>
    /// Hashes the same two fields that Equals compares, which the dictionary lookup in AddFontInfo
    /// relies on to find duplicates.
    /// </summary>
    public override int GetHashCode()	{ return 䜳.샊((int)_fontType, _fillInfo.GetHashCode()); }

    internal 㕟 Type { get { return _fontType; } }
    internal 쥸 FillInfo { get { return _fillInfo; } }
    internal int ID { get { return _id; } set { _id = value; } }

    internal void SetFontInfoAndID(__na6a636709932d061242f45c2 fontGetter, IRange fontRange)
    {
        IFont font = fontRange.Font; 
        // Treats a font ColorIndex of -1 as a default color and always consults the data table at
        // the range's row and column.
        SetFontInfoAndID( fontGetter, font.Color, font.ColorIndex == -1, fontRange.Row, fontRange.Column, true );
    }
    internal void SetFontInfoAndID( __na6a636709932d061242f45c2 fontGetter, Color defaultColor, bool colorIndexDefault, int row, int column, bool applyDataTable )
    {
        if (applyDataTable)
        {
            䋜.솔 fontStyle = default(䋜.솔);
            UnderlineStyle underline = default(UnderlineStyle);
            bool colorFromDataTable = false;
            bool styleFromDataTable = false;
            // The getter may replace defaultColor by reference; the style, underline and style
            // flag it also fills are discarded here.
            fontGetter.샊( row, column, ref fontStyle, ref underline, ref defaultColor, ref colorFromDataTable, ref styleFromDataTable );
            // A color from the data table overrides the default-index flag, so a ColorIndex of -1
            // with a data-table color still yields type 솔 and keeps that color.
            if( colorFromDataTable )
                colorIndexDefault = false;
        }

        // A default color is cleared to Colors.Empty, so all default-color entries compare equal
        // whatever the font's actual color.
        if( colorIndexDefault )
        {
            _fontType = 㕟.쇹;
            defaultColor = Colors.Empty;
        }
        else
        {
            _fontType = 㕟.솔;
        }
        _fillInfo = new 쥸(defaultColor);
    }

    internal void SetInteriorInfoAndID(__na6a636709932d061242f45c2 fontGetter, IRange range)
    {
        SetInteriorInfoAndID(fontGetter, range.Interior as 䩛, range.Row, range.Column, true);
    }
    internal void SetInteriorInfoAndID(__na6a636709932d061242f45c2 fontGetter, 䩛 interior, int row, int column, bool checkDataTable)
    {
        Pattern pattern = ((IInterior)interior).Pattern;
        䉷.샊 patternStyle = interior.섯();
        Color patternColor = 沮.섯((IInterior)interior);
        Color patternBackgroundColor = 沮.샊((IInterior)interior);
        if( checkDataTable )
        {
            bool patternColorFromDataTable = false;
            fontGetter.샊( row, column, ref pattern, ref patternColor, ref patternBackgroundColor, ref patternStyle, ref patternColorFromDataTable );
        }
        // The pattern decides which colors matter; blanking the unused ones stops color
        // differences that do not matter from creating separate entries.
        switch (pattern)
        {
            case Pattern.None:
                _fontType = 㕟.섯;
                patternColor = patternBackgroundColor = Colors.Empty;
                break;
            // Automatic is folded into Solid and its background dropped, so Automatic and Solid
            // fills with the same pattern color pass identical arguments to 쥸.
            case Pattern.Automatic:
            case Pattern.Solid:
                _fontType = 㕟.샊;
                pattern = Pattern.Solid;
                patternBackgroundColor = Colors.Empty;
                break;
            // Gradients keep their pattern and style but lose both colors.
            case Pattern.LinearGradient:
            case Pattern.RectangularGradient:
                _fontType = 㕟.샊;
                patternColor = patternBackgroundColor = Colors.Empty;
                break;
            default:
                _fontType = 㕟.샊;
                break;
        }

        _fillInfo = new 쥸(pattern, patternColor, patternBackgroundColor, patternStyle);
    }
    /// <summary>
    /// Orders by type first, then by ID; the argument must be a FontInfo or the cast throws.
    /// </summary>
    int IComparable.CompareTo(object other)	{
        FontInfo otherInfo = (FontInfo)other;
        㕟 otherFontType = otherInfo.Type;
        if (_fontType < otherFontType)
            return -1;
        if (_fontType > otherFontType)
            return 1;
        int otherID = otherInfo.ID;
        if (_id < otherID)
            return -1;
        if (_id > otherID)
            return 1;
        return 0;
    }

    internal class FontInfoDictionary {
        private int _defaultFontCount;
        private bool _containsRichFonts;
        /// <summary>
        /// Entries are kept in insertion order until Sort; after sorting, an index no longer
        /// matches the entry's ID.
        /// </summary>
        List<FontInfo> infos = new List<FontInfo>();
        Dictionary<FontInfo, FontInfo> _infoDictionary = new Dictionary<FontInfo, FontInfo>();

        internal FontInfo this[int index]	{ get { return infos[index]; } }

        internal int ContainsDefaultFontsCount { get { return _defaultFontCount; } }
        internal int Count { get { return infos.Count; } }
        internal bool ContainsRichFonts { get { return _containsRichFonts; } }
        internal bool ContainsDefaultFonts { get { return _defaultFontCount > 0; } }
        internal bool ContainsMoreThanOneDefaultFont { get { return _defaultFontCount > 1; } }

        internal void Clear() { infos.Clear(); _infoDictionary.Clear(); _defaultFontCount = 0; _containsRichFonts = false; }
        internal void SetFontInfoAndIDs(__na6a636709932d061242f45c2 fontGetter, IRange range)
        {
            FontInfo fontInfo = new FontInfo(this);
            fontInfo.SetFontInfoAndID(fontGetter, range);
            AddFontInfo(fontInfo);
        }
        internal void SetInteriorInfoAndIDs(__na6a636709932d061242f45c2 fontGetter, IRange range)
        {
            FontInfo fontInfo = new FontInfo(this);
            fontInfo.SetInteriorInfoAndID(fontGetter, range);
            AddFontInfo(fontInfo);
        }
        internal void Sort() { infos.Sort(); }
        /// <summary>
        /// Duplicates are dropped, so IDs and counters change only for new entries; adding A, B, A
        /// gives IDs 0 and 1 and Count 2.
        /// </summary>
        void AddFontInfo(FontInfo info)
        {
            if (false == _infoDictionary.ContainsKey(info))
            {
                info.ID = Count;
                infos.Add(info);
                _infoDictionary.Add(info,info);
                // Types 샊 and 솔 are counted, while 섯 and 쇹 only set the flag; font entries produce
                // 솔 or 쇹 and interior entries 샊 or 섯.
                switch (info.Type)
                {
                    case 㕟.샊:
                    case 㕟.솔:
                        _defaultFontCount++;
                        break;
                    case 㕟.섯:
                    case 㕟.쇹:
                        _containsRichFonts = true;
                        break;
                }
            }
        }
    }
}
