/*
 * Gives a chainable way to fill a TreeBindings: each method writes one property on the wrapped
 * model and returns the same wrapper, so calls can be strung together inside the lambda passed to
 * TreeWrapper.Bindings. The wrapper holds the model's own object rather than a copy, so the values
 * land directly on the TreeModel being configured.
 */
namespace Infragistics.Web.Mvc
{
    #region Using
    using System;

    #endregion

    public class TreeBindingsWrapper
    {
        public TreeBindings Model { get; set; }

        public TreeBindingsWrapper(TreeBindings model)
        {
            Model = model;
        }

        public TreeBindingsWrapper ChildDataProperty(string childDataProperty)
        {
            Model.ChildDataProperty = childDataProperty;
            return this;
        }

        public TreeBindingsWrapper TextKey(string textKey)
        {
            Model.TextKey = textKey;
            return this;
        }

        public TreeBindingsWrapper ExpandedKey(string expandedKey)
        {
            Model.ExpandedKey = expandedKey;
            return this;
        }

        public TreeBindingsWrapper CheckedKey(string checkedKey)
        {
            Model.CheckedKey = checkedKey;
            return this;
        }

        public TreeBindingsWrapper ValueKey(string valueKey)
        {
            Model.ValueKey = valueKey;
            return this;
        }

        public TreeBindingsWrapper ImageUrlKey(string imgUrlKey)
        {
            Model.ImageUrlKey = imgUrlKey;
            return this;
        }

        public TreeBindingsWrapper NavigateUrlKey(string navigateUrlKey)
        {
            Model.NavigateUrlKey = navigateUrlKey;
            return this;
        }

        public TreeBindingsWrapper TargetKey(string targetKey)
        {
            Model.TargetKey = targetKey;
            return this;
        }

        public TreeBindingsWrapper PrimaryKey(string primaryKey)
        {
            Model.PrimaryKey = primaryKey;
            return this;
        }

        public TreeBindingsWrapper NodeContentTemplate(string nodeContentTemplate)
        {
            Model.NodeContentTemplate = nodeContentTemplate;
            return this;
        }

        /// <summary>
        /// Wraps the nested bindings (created on first access), hands them to the callback, then
        /// returns this parent wrapper so chaining continues at the current level. For example,
        /// Bindings(b =&gt; b.TextKey("Name")) sets the child level's TextKey, which makes
        /// TransformData use the child bindings for children.
        /// </summary>
        public TreeBindingsWrapper Bindings(Action<TreeBindingsWrapper> childBindings)
        {
            var bindings = new TreeBindingsWrapper(Model.Bindings);
            childBindings(bindings);

            return this;
        }
    }
}
