/*
 * Describes how the fields of a data item map onto the parts of a tree node, storing each name as
 * a string under a camel-case key through ModelBase's getters and setters. TreeModel.TransformData
 * reads eight of these names to copy item properties into node dictionaries. The Bindings property
 * nests another TreeBindings for the next level down, so a chain of them can describe one level
 * after another.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    #endregion

    public class TreeBindings : ModelBase
    {
        public TreeBindings()
            : base()
        {
        }

        /// <summary>
        /// Names the item property that holds child items; TransformData turns its value into a
        /// nested node list or, with load on demand, into a placeholder.
        /// </summary>
        public string ChildDataProperty
        {
            get { return GetString("childDataProperty"); }
            set { SetString("childDataProperty", value); }
        }

        public string TextKey
        {
            get { return GetString("textKey"); }
            set { SetString("textKey", value); }
        }

        public string ExpandedKey
        {
            get { return GetString("expandedKey"); }
            set { SetString("expandedKey", value); }
        }

        public string CheckedKey
        {
            get { return GetString("checkedKey"); }
            set { SetString("checkedKey", value); }
        }

        public string ValueKey
        {
            get { return GetString("valueKey"); }
            set { SetString("valueKey", value); }
        }

        public string ImageUrlKey
        {
            get { return GetString("imageUrlKey"); }
            set { SetString("imageUrlKey", value); }
        }

        public string NavigateUrlKey
        {
            get { return GetString("navigateUrlKey"); }
            set { SetString("navigateUrlKey", value); }
        }

        public string TargetKey
        {
            get { return GetString("targetKey"); }
            set { SetString("targetKey", value); }
        }

        public string PrimaryKey
        {
            get { return GetString("primaryKey"); }
            set { SetString("primaryKey", value); }
        }

        public string NodeContentTemplate
        {
            get { return GetString("nodeContentTemplate"); }
            set { SetString("nodeContentTemplate", value); }
        }

        /// <summary>
        /// Bindings for child levels. TransformData switches to them only when their TextKey is
        /// set; otherwise children reuse this level's bindings.
        /// </summary>
        public TreeBindings Bindings
        {
            // Created on first use: the wrappers fill the model's own object in place.
            get
            {
                TreeBindings value = GetModel<TreeBindings>("bindings");
                if (value == null)
                    SetModel<TreeBindings>("bindings", value = new TreeBindings());
                return value;
            }
            set { SetModel<TreeBindings>("bindings", value); }
        }
    }
}
