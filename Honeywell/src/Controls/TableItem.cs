/*
 * Holds one table row as parallel per-column arrays of text, cell type, tooltip and cell
 * attributes, all sized once by the constructor. It also holds row-wide alignment, color,
 * selectability and an attached object. Every text setter resets LineNumber to 0, so a value
 * stored for earlier text is cleared; the tooltip and type setters leave it alone. Index-based
 * accessors throw for columns outside the row, except getTip, which returns null past the end.
 */
using System;
using System.Drawing;

namespace VDS.Ctrls
{
    public class ItemAttr
    {
        /// <summary>
        /// The alignment overload of setText sets this to true to mark TextAlignment as chosen for
        /// this particular cell.
        /// </summary>
        private bool _bTextAlign;
        private ContentAlignment _textAlignment = ContentAlignment.MiddleLeft;

        public bool BTextAlign
        {
            get { return _bTextAlign; }
            set { _bTextAlign = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; }
        }
    }

    public class TableItem
    {
        /// <summary>
        /// These arrays are readonly and sized only in the constructor, so a row's column count
        /// stays fixed for its lifetime.
        /// </summary>
        private readonly ItemAttr[] itemAttr = null;
        private readonly string[] itemText = null;
        private readonly string[] itemTips = null;
        private readonly TableItemType[] itemType = null;
        private object refObject = null;
        private ContentAlignment textAlign = ContentAlignment.MiddleLeft;
        private ContentAlignment iconAlign = ContentAlignment.MiddleRight;
        private Color itemBackColor = Color.FromArgb(240, 240, 212);
        private bool selectAble = true;

        private int lineNumber = 0;

        public TableItem(int column)
        {
            itemText = new string[column];
            itemType = new TableItemType[column];
            itemTips = new string[column];
            itemAttr = new ItemAttr[column];

            // Each cell starts with empty text, Text type, no tip and its own ItemAttr, so getText
            // and GetItemAttr never return null for a valid column.
            for (var i = 0; i < column; i++)
            {
                itemText[i] = "";
                itemType[i] = TableItemType.Text;
                itemTips[i] = null;
                itemAttr[i] = new ItemAttr();
            }
        }

        public MyTable ParentTable { get; internal set; }

        public void setText(params string[] text)
        {
            // Copies only as many values as both arrays hold. With 3 columns, setText("a","b")
            // leaves column 2 unchanged, and a fourth argument would be ignored.
            for (var i = 0; i < Math.Min(text.Length, itemText.Length); i++)
            {
                itemText[i] = text[i];
            }

            lineNumber = 0;
        }

        public string[] getText()
        {
            // Returns a copy, so callers such as the sorter can change the array without altering
            // the row.
            return itemText.Clone() as string[];
        }

        public void setText(int index, String text)
        {
            itemText[index] = text;
            lineNumber = 0;
        }

        public void setText(int index, String text, TableItemType type)
        {
            itemText[index] = text;
            itemType[index] = type;
            lineNumber = 0;
        }

        public void setText(int index, String text, ContentAlignment cellTextAlign)
        {
            itemText[index] = text;
            lineNumber = 0;
            itemAttr[index].BTextAlign = true;
            itemAttr[index].TextAlignment = cellTextAlign;
        }


        public ItemAttr GetItemAttr(int index)
        {
            return itemAttr[index];
        }


        public String getText(int index)
        {
            return itemText[index];
        }

        public String getTip(int index)
        {
            // Only the upper bound is checked; a negative index still throws.
            if (index <= itemTips.Length - 1)
                return itemTips[index];
            return null;
        }

        public void setTip(int index, String tip)
        {
            itemTips[index] = tip;
        }

        public TableItemType getType(int index)
        {
            return itemType[index];
        }

        public void setType(int index, TableItemType type)
        {
            itemType[index] = type;
        }


        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }

        public ContentAlignment IconAlign
        {
            get { return iconAlign; }
            set { iconAlign = value; }
        }

        public Color ItemBackColor
        {
            get { return itemBackColor; }
            set { itemBackColor = value; }
        }

        public bool SelectAble
        {
            get { return selectAble; }
            set { selectAble = value; }
        }

        public object RefObject
        {
            get { return refObject; }
            set { refObject = value; }
        }

        public int LineNumber
        {
            get { return lineNumber; }
            set { lineNumber = value; }
        }
    }
}
