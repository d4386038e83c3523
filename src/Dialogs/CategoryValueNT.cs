/*
 * Holds one table cell's value for a point-of-interest list: either a category group or a single
 * category, plus the text and image that TableItemValueNT draws. The group constructors load the
 * image from the group's ImageID. The category constructors take an optional bitmap. Each instance
 * sets only one of Category and CategoryGroup and leaves the other null.
 */
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    public class CategoryValueNT : TableItemValueNT
    {
        public CategoryValueNT(POICategoryGroupNT CategoryGroup)
            : this(CategoryGroup.Name, CategoryGroup)
        {
        }
        private POICategoryNT m_Category = null;
        private POICategoryGroupNT m_CategoryGroup = null;

        public CategoryValueNT(string Text, POICategoryGroupNT CategoryGroup)
            : base(new amBitmap(CategoryGroup.ImageID), Rectangle.Empty, Text)
        {
            m_CategoryGroup = CategoryGroup;
        }

        /// <summary>
        /// Passes a null image to the base, so this row carries no bitmap of its own.
        /// </summary>
        public CategoryValueNT(POICategoryNT Category)
            : this(Category.Name, Category, null)
        {
        }

        public CategoryValueNT(POICategoryNT Category, amBitmap abImage)
            : this(Category.Name, Category, abImage)
        {
        }

        public CategoryValueNT(string Text, POICategoryNT Category, amBitmap abImage)
            : base(abImage, Rectangle.Empty, Text)
        {
            m_Category = Category;
        }

        public POICategoryNT Category
        {
            get { return m_Category; }
        }

        public POICategoryGroupNT CategoryGroup
        {
            get { return m_CategoryGroup; }
        }
    }
}
