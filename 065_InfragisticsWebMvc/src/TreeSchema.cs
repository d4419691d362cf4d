/*
 * Defines a tree's data schema as models whose properties read and write through ModelBase's
 * GetString/SetString and GetIEnumerable/SetIEnumerable helpers under camel-case keys such as
 * "textKey" and "fields", plus fluent wrappers that fill those models. TreeSchemaWrapper sets the
 * string keys one call at a time, and its Fields method hands a caller-supplied action a
 * TreeSchemaFieldsBuilder bound to the schema's own field list. Each AddSchemaField call appends a
 * new TreeSchemaFields to that list and returns a TreeSchemaFieldsWrapper whose setters write into
 * that same field object.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Resources;
using System.Web.Routing;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    public class TreeSchema : ModelBase
    {
        public TreeSchema() { }

        public System.Collections.Generic.List<TreeSchemaFields> Fields
        {
            // TreeSchemaWrapper.Fields clears and appends to the list this getter returns, and
            // never calls the setter.
            get { return this.GetIEnumerable<List<TreeSchemaFields>>("fields"); }
            set { this.SetIEnumerable<List<TreeSchemaFields>>("fields", value); }
        }

        public string SearchField { get { return GetString("searchField"); } set { SetString("searchField", value); } }

        public string TextKey { get { return GetString("textKey"); } set { SetString("textKey", value); } }

        public string ValueKey { get { return GetString("valueKey"); } set { SetString("valueKey", value); } }

        public string ImageUrlKey { get { return GetString("imageUrlKey"); } set { SetString("imageUrlKey", value); } }

        public string NavigateUrlKey { get { return GetString("navigateUrlKey"); } set { SetString("navigateUrlKey", value); } }

        public string ChildDataProperty { get { return GetString("childDataProperty"); } set { SetString("childDataProperty", value); } }

    }
    public class TreeSchemaFields : ModelBase
    {
        public TreeSchemaFields() { }

        public string Name { get { return GetString("name"); } set { SetString("name", value); } }

        public string Type { get { return GetString("type"); } set { SetString("type", value); } }

        public string XPath { get { return GetString("xpath"); } set { SetString("xpath", value); } }

    }

    public class TreeSchemaFieldsBuilder
    {
        public List<TreeSchemaFields> Model { get; set; }

        public TreeSchemaFieldsBuilder(List<TreeSchemaFields> model)
        {
            // Keeps the list reference it is given, so AddSchemaField appends straight into the
            // schema's field list.
            Model = model;
        }

        public TreeSchemaFieldsWrapper AddSchemaField()
        {
            TreeSchemaFields newModel = new TreeSchemaFields();
            // The field is added before any wrapper setter runs, so a field left without Name,
            // Type or XPath still stays in the list.
            Model.Add(newModel);
            return new TreeSchemaFieldsWrapper(newModel);
        }

    }
    public class TreeSchemaFieldsWrapper
    {
        public TreeSchemaFields Model { get; set; }

        public TreeSchemaFieldsWrapper(TreeSchemaFields model)
        {
            Model = model;
        }

        /// <summary>
        /// Each setter writes to the shared field object and returns this wrapper so calls chain,
        /// e.g. AddSchemaField().Name("id").Type("number").
        /// </summary>
        public TreeSchemaFieldsWrapper Name(string name) {
            Model.Name = name;
            return this;
        }
        public TreeSchemaFieldsWrapper Type(string type) {
            Model.Type = type;
            return this;
        }
        public TreeSchemaFieldsWrapper XPath(string xpath) {
            Model.XPath = xpath;
            return this;
        }

    }

    public class TreeSchemaWrapper
    {
        public TreeSchema Model { get; set; }

        public TreeSchemaWrapper(TreeSchema model)
        {
            Model = model;
        }

        public TreeSchemaWrapper Fields(Action<TreeSchemaFieldsBuilder> builderAction)
        {
            // Clearing first makes each call replace the earlier fields rather than extend them:
            // calling Fields once with two AddSchemaField calls and then again with one leaves a
            // single field.
            Model.Fields.Clear();
            TreeSchemaFieldsBuilder builder = new TreeSchemaFieldsBuilder(Model.Fields);
            // The action runs before Fields returns, so the added fields are on the schema once
            // this call completes.
            builderAction.Invoke(builder);
            return this;
        }
       


        /// <summary>
        /// Like the other setters below, writes one schema key and returns this wrapper for
        /// chaining.
        /// </summary>
        public TreeSchemaWrapper SearchField(string searchField) {
            Model.SearchField = searchField;
            return this;
        }
        public TreeSchemaWrapper TextKey(string textKey) {
            Model.TextKey = textKey;
            return this;
        }
        public TreeSchemaWrapper ValueKey(string valueKey) {
            Model.ValueKey = valueKey;
            return this;
        }
        public TreeSchemaWrapper ImageUrlKey(string imageUrlKey) {
            Model.ImageUrlKey = imageUrlKey;
            return this;
        }
        public TreeSchemaWrapper NavigateUrlKey(string navigateUrlKey) {
            Model.NavigateUrlKey = navigateUrlKey;
            return this;
        }
        public TreeSchemaWrapper ChildDataProperty(string childDataProperty) {
            Model.ChildDataProperty = childDataProperty;
            return this;
        }

    }
}
