using System;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile
{
  /// <summary>
  /// Class representing a custom binding in igListView.
  /// </summary>
  [Serializable]
  public class ListViewCustomBinding : MobileModelBase
  {
    /// <summary>
    /// Held in a field rather than the model store, so this flag is not written out with the string
    /// options.
    /// </summary>
    private bool _nullable;

    /// <summary>
    /// Instantiates a ListViewCustomBinding instance.
    /// </summary>
    public ListViewCustomBinding() { }

    /// <summary>
    /// Instantiates a ListViewCustomBinding instance.
    /// </summary>
    /// <param name="fieldName">The name of the field.</param>
    /// <param name="dataType">The data type of the field's data.</param>
    public ListViewCustomBinding(string fieldName, string dataType)
    {
      this.FieldName = fieldName;
      this.DataType = dataType;
    }

    /// <summary>
    /// Instantiates a ListViewCustomBinding instance.
    /// </summary>
    /// <param name="fieldName">The name of the field.</param>
    /// <param name="dataType">The data type of the field's data.</param>
    /// <param name="format">The format of the field's data.</param>
    public ListViewCustomBinding(string fieldName, string dataType, string format)
    {
      this.FieldName = fieldName;
      this.DataType = dataType;
      this.Format = format;
    }

    /// <summary>
    /// Gets or sets the name of the field.
    /// </summary>
    public string FieldName
    {
      get { return GetString("fieldName"); }
      set { SetString("fieldName", value); }
    }

    /// <summary>
    /// Gets or sets the data type of the field's data.
    /// </summary>
    public string DataType
    {
      get { return GetString("dataType"); }
      set { SetString("dataType", value); }
    }

    /// <summary>
    /// Gets or sets the format of the field's data.
    /// </summary>
    public string Format
    {
      get { return GetString("format"); }
      set { SetString("format", value); }
    }

    /// <summary>
    /// Gets or sets if the binding instance can be converted to null.
    /// </summary>
    internal bool Nullable
    {
      get { return _nullable; }
      set { _nullable = value; }
    }

    public override bool Equals(object obj)
    {
      ListViewCustomBinding other = obj as ListViewCustomBinding;
      if (other == null)
        return false;

      // Equality rests on the field name alone, so two bindings for the same field with different
      // data types or formats compare equal and List.Contains or Remove will match either.
      return other.FieldName == this.FieldName;
    }

    public override int GetHashCode()
    {
      // The hash comes from the base while equality uses only FieldName, so instances that compare
      // equal can still hash differently and will not meet in a hash-based collection.
      return base.GetHashCode();
    }
  }

}
