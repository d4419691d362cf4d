namespace Infragistics.Web.Mvc.Mobile {
    public class NavBarItem : MobileWidgetBase, ILinkWidget {
        private string _text;
        private string _href;
        private string _target;
        public NavBarItem() {
            this._text = "";
        }
        public string Text {
            get {
                return this._text;
            }
            set {
                this._text = value;
            }
        }
        public string NavigateUrl {
            get {
                return this._href;
            }
            set {
                this._href = value;
            }
        }
        public string Icon {
            get {
                return GetString("icon");
            }
            set {
                SetString("icon", value);
            }
        }
        public string Target {
            get {
                return this._target;
            }
            set {
                this._target = value;
            }
        }
        public bool? Ajax {
            get {
                return GetBool("ajax");
            }
            set {
                SetBool("ajax", value);
            }
        }
        public bool ReverseDirection {
            get {
                return GetString("direction") == "reverse";
            }
            set {
                if (value) {
                    SetString("direction", "reverse");
                    return;
                }
                Store.Remove("direction");
            }
        }
        public bool? DomCache {
            get {
                return GetBool("domCache");
            }
            set {
                SetBool("domCache", value);
            }
        }
        public bool? Prefetch {
            get {
                return GetBool("prefetch");
            }
            set {
                SetBool("prefetch", value);
            }
        }
        public string Transition {
            get {
                return GetString("transition");
            }
            set {
                SetString("transition", value);
            }
        }
        public string DestinationRelationship {
            get {
                return GetString("rel");
            }
            set {
                SetString("rel", value);
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override bool? Mini {
            get {
                return false;
            }
            set {
                throw new System.NotSupportedException(string.Format(SR.GetString("LE_CannotSetPropertyMessage", new object[] { "Mini", GetType().Name })));
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override bool UseNative {
            get {
                return false;
            }
            set {
                throw new System.NotSupportedException(string.Format(SR.GetString("LE_CannotSetPropertyMessage", new object[] { "UseNative", GetType().Name })));
            }
        }
        public override string IdName {
            get {
                return "NavBarItem";
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string ID { get; set; }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override string Selector {
            get {
                return base.Selector;
            }
            set {
                base.Selector = value;
            }
        }
    }

    public class NavBarItemsBuilder : System.Collections.Generic.ICollection<NavBarItem>, System.Collections.Generic.IEnumerable<NavBarItem>, System.Collections.IEnumerable {
        public System.Collections.Generic.List<NavBarItem> NavItems {
            get {
                return this._navItems;
            }
        }

        public NavBarItemWrapper NavBarItem() {
            NavBarItemWrapper wrapper = new NavBarItemWrapper();
            this._navItems.Add(wrapper.NavBarItem);
            return wrapper;
        }

        public System.Collections.Generic.IEnumerator<NavBarItem> GetEnumerator() {
            return this._navItems.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this._navItems.GetEnumerator();
        }

        void System.Collections.Generic.ICollection<NavBarItem>.Add(NavBarItem s) {
            this._navItems.Add(s);
        }

        void System.Collections.Generic.ICollection<NavBarItem>.Clear() {
            this._navItems.Clear();
        }

        bool System.Collections.Generic.ICollection<NavBarItem>.Remove(NavBarItem s) {
            return this._navItems.Remove(s);
        }

        bool System.Collections.Generic.ICollection<NavBarItem>.IsReadOnly {
            get {
                return false;
            }
        }

        int System.Collections.Generic.ICollection<NavBarItem>.Count {
            get {
                return this._navItems.Count;
            }
        }

        bool System.Collections.Generic.ICollection<NavBarItem>.Contains(NavBarItem s) {
            return this._navItems.Contains(s);
        }

        void System.Collections.Generic.ICollection<NavBarItem>.CopyTo(NavBarItem[] array, int arrayIndex) {
            this._navItems.CopyTo(array, arrayIndex);
        }

        private System.Collections.Generic.List<NavBarItem> _navItems = new System.Collections.Generic.List<NavBarItem>();
    }

    public class NavBarItemWrapper {
        public NavBarItem NavBarItem { get; set; }

        public NavBarItemWrapper() {
            this.NavBarItem = new NavBarItem();
        }

        public NavBarItemWrapper Text(string text) {
            this.NavBarItem.Text = text;
            return this;
        }

        public NavBarItemWrapper NavigateUrl(string navigateUrl) {
            this.NavBarItem.NavigateUrl = navigateUrl;
            return this;
        }

        public NavBarItemWrapper Target(string target) {
            this.NavBarItem.Target = target;
            return this;
        }

        public NavBarItemWrapper Icon(string icon) {
            this.NavBarItem.Icon = icon;
            return this;
        }

        public NavBarItemWrapper Theme(string theme) {
            this.NavBarItem.Theme = theme;
            return this;
        }

        public NavBarItemWrapper ReverseDirection(bool reverseDirection) {
            this.NavBarItem.ReverseDirection = reverseDirection;
            return this;
        }

        public NavBarItemWrapper Ajax(bool ajax) {
            this.NavBarItem.Ajax = ajax;
            return this;
        }

        public NavBarItemWrapper Prefetch(bool prefetch) {
            this.NavBarItem.Prefetch = prefetch;
            return this;
        }

        public NavBarItemWrapper DomCache(bool domCache) {
            this.NavBarItem.DomCache = domCache;
            return this;
        }

        public NavBarItemWrapper Transition(string transition) {
            this.NavBarItem.Transition = transition;
            return this;
        }

        public NavBarItemWrapper DestinationRelationship(string destinationRelationship) {
            this.NavBarItem.DestinationRelationship = destinationRelationship;
            return this;
        }

        public NavBarItemWrapper HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes) {
            this.NavBarItem.HtmlAttributes = htmlAttributes;
            return this;
        }
    }

    public class PageCaptionModel : ContentModel {
        private FixedToolBarOptionsModel _fixedOptions;
        private string _selector;
        public PageCaptionModel() {
        }

        public PageCaptionModel(System.Web.Mvc.ViewContext context) : base(context) {
        }

        public FixedToolBarOptionsModel FixedOptions {
            get {
                if (this._fixedOptions == null) {
                    this._fixedOptions = new FixedToolBarOptionsModel(this);
                }
                return this._fixedOptions;
            }
            internal set {
                this._fixedOptions = value;
            }
        }

        public override string Selector {
            get {
                if (string.IsNullOrEmpty(this._selector)) {
                    this._selector = ":jqmData(role='slider')";
                }
                return this._selector;
            }
            set {
                this._selector = value;
            }
        }

        public override string IdName {
            get {
                return "PageHeader";
            }
        }
    }

    public class PageFooterModel : PageCaptionModel {
        private string _selector;
        public PageFooterModel() {
        }

        public PageFooterModel(System.Web.Mvc.ViewContext context) : base(context) {
        }

        public override string Selector {
            get {
                if (string.IsNullOrEmpty(this._selector)) {
                    this._selector = ":jqmData(role='footer')";
                }
                return this._selector;
            }
            set {
                this._selector = value;
            }
        }

        public override string IdName {
            get {
                return "PageFooter";
            }
        }
    }

    internal class PageFooterRenderer : ToolBarRenderer {
        private PageFooterModel _pageFooter;
        public PageFooterRenderer(System.Web.Mvc.HtmlHelper helper, PageFooterModel model) : base(helper, model) {
            if (model == null) {
                throw new System.ArgumentNullException("model");
            }
            this._pageFooter = model;
        }

        protected override string RoleName {
            get {
                return "footer";
            }
        }
    }

    public class PageFooterWrapper {
        private System.Web.Mvc.HtmlHelper _helper;

        public PageFooterModel Model { get; set; }

        public PageFooterWrapper(System.Web.Mvc.HtmlHelper helper) {
            this._helper = helper;
            this.Model = new PageFooterModel(this._helper.ViewContext);
        }

        public PageFooterWrapper ID(string id) {
            this.Model.ID = id;
            return this;
        }

        public PageFooterWrapper Theme(string theme) {
            this.Model.Theme = theme;
            return this;
        }

        public PageFooterWrapper FixedOptions(System.Action<FixedToolBarOptionsWrapper> builder) {
            FixedToolBarOptionsWrapper optionsWrapper = new FixedToolBarOptionsWrapper();
            builder(optionsWrapper);
            this.Model.FixedOptions = optionsWrapper.Model;
            return this;
        }

        public PageFooterWrapper HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes) {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public PageFooterWrapper Defaults(bool? defaults) {
            this.Model.Defaults = defaults;
            return this;
        }

        public PageFooterModel BeginRender() {
            new PageFooterRenderer(this._helper, this.Model).BeginRender();
            return this.Model;
        }

        public System.Web.Mvc.MvcHtmlString EndRender() {
            return new System.Web.Mvc.MvcHtmlString(new PageFooterRenderer(this._helper, this.Model).EndRender());
        }
    }

    public class PageHeaderModel : PageCaptionModel {
        private string _selector;
        public PageHeaderModel() {
        }

        public PageHeaderModel(System.Web.Mvc.ViewContext context) : base(context) {
        }

        public string BackButtonText {
            get {
                return GetString("backBtnText");
            }
            set {
                SetString("backBtnText", value);
            }
        }

        public bool? AddBackButton {
            get {
                return GetBool("addBackBtn");
            }
            set {
                SetBool("addBackBtn", value);
            }
        }

        public string BackButtonTheme {
            get {
                return GetString("backBtnTheme");
            }
            set {
                SetString("backBtnTheme", value);
            }
        }

        public override string Selector {
            get {
                if (string.IsNullOrEmpty(this._selector)) {
                    this._selector = ":jqmData(role='header')";
                }
                return this._selector;
            }
            set {
                this._selector = value;
            }
        }

        public override string IdName {
            get {
                return "PageHeader";
            }
        }
    }

    internal class PageHeaderRenderer : ToolBarRenderer {
        private PageHeaderModel _pageHeader;
        public PageHeaderRenderer(System.Web.Mvc.HtmlHelper helper, PageHeaderModel model) : base(helper, model) {
            if (model == null) {
                throw new System.ArgumentNullException("model");
            }
            this._pageHeader = model;
        }

        protected override string RoleName {
            get {
                return "header";
            }
        }
    }

    public class PageHeaderWrapper {
        private System.Web.Mvc.HtmlHelper _helper;

        public PageHeaderModel Model { get; set; }

        public PageHeaderWrapper(System.Web.Mvc.HtmlHelper helper) {
            this._helper = helper;
            this.Model = new PageHeaderModel(this._helper.ViewContext);
        }

        public PageHeaderWrapper ID(string id) {
            this.Model.ID = id;
            return this;
        }

        public PageHeaderWrapper Theme(string theme) {
            this.Model.Theme = theme;
            return this;
        }

        public PageHeaderWrapper FixedOptions(System.Action<FixedToolBarOptionsWrapper> builder) {
            FixedToolBarOptionsWrapper optionsWrapper = new FixedToolBarOptionsWrapper();
            builder(optionsWrapper);
            this.Model.FixedOptions = optionsWrapper.Model;
            return this;
        }

        public PageHeaderWrapper HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes) {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public PageHeaderWrapper BackButtonText(string backButtonText) {
            this.Model.BackButtonText = backButtonText;
            return this;
        }

        public PageHeaderWrapper AddBackButton(bool addBackButton) {
            this.Model.AddBackButton = addBackButton;
            return this;
        }

        public PageHeaderWrapper BackButtonTheme(string backButtonTheme) {
            this.Model.BackButtonTheme = backButtonTheme;
            return this;
        }

        public PageHeaderWrapper Defaults(bool? defaults) {
            this.Model.Defaults = defaults;
            return this;
        }

        public PageHeaderModel BeginRender() {
            new PageHeaderRenderer(this._helper, this.Model).BeginRender();
            return this.Model;
        }

        public System.Web.Mvc.MvcHtmlString EndRender() {
            return new System.Web.Mvc.MvcHtmlString(new PageHeaderRenderer(this._helper, this.Model).EndRender());
        }
    }

    public class RadioButtonModelsBuilder : System.Collections.Generic.ICollection<RadioButtonModel>, System.Collections.Generic.IEnumerable<RadioButtonModel>, System.Collections.IEnumerable {
        public System.Collections.Generic.List<RadioButtonModel> GroupItems {
            get {
                return this._groupItems;
            }
        }

        public RadioButtonWrapper RadioButton() {
            RadioButtonWrapper wrapper = new RadioButtonWrapper(null);
            this._groupItems.Add(wrapper.Model);
            return wrapper;
        }

        public System.Collections.Generic.IEnumerator<RadioButtonModel> GetEnumerator() {
            return this._groupItems.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this._groupItems.GetEnumerator();
        }

        void System.Collections.Generic.ICollection<RadioButtonModel>.Add(RadioButtonModel s) {
            this._groupItems.Add(s);
        }

        void System.Collections.Generic.ICollection<RadioButtonModel>.Clear() {
            this._groupItems.Clear();
        }

        bool System.Collections.Generic.ICollection<RadioButtonModel>.Remove(RadioButtonModel s) {
            return this._groupItems.Remove(s);
        }

        bool System.Collections.Generic.ICollection<RadioButtonModel>.IsReadOnly {
            get {
                return false;
            }
        }

        int System.Collections.Generic.ICollection<RadioButtonModel>.Count {
            get {
                return this._groupItems.Count;
            }
        }

        bool System.Collections.Generic.ICollection<RadioButtonModel>.Contains(RadioButtonModel s) {
            return this._groupItems.Contains(s);
        }

        void System.Collections.Generic.ICollection<RadioButtonModel>.CopyTo(RadioButtonModel[] array, int arrayIndex) {
            this._groupItems.CopyTo(array, arrayIndex);
        }

        private System.Collections.Generic.List<RadioButtonModel> _groupItems = new System.Collections.Generic.List<RadioButtonModel>();
    }

    public class RadioButtonGroupModel : MobileWidgetBase {
        private string _text;
        private int? _selectedIndex;
        private string _selectedID;
        private bool? _mini;
        private string _theme;
        private System.Collections.Generic.List<RadioButtonModel> _items;
        private bool _useNative;
        public RadioButtonGroupModel() {
        }

        public System.Collections.Generic.List<RadioButtonModel> Items {
            get {
                if (this._items == null) {
                    this._items = new System.Collections.Generic.List<RadioButtonModel>();
                }
                return this._items;
            }
            set {
                this._items = value;
            }
        }

        public bool Horizontal {
            get {
                return GetString("type") == "horizontal";
            }
            set {
                if (value) {
                    SetString("type", "horizontal");
                    return;
                }
                Store.Remove("type");
            }
        }

        public override string Theme {
            get {
                return this._theme;
            }
            set {
                this._theme = value;
            }
        }

        public override bool? Mini {
            get {
                return this._mini;
            }
            set {
                this._mini = value;
            }
        }

        public int? SelectedIndex {
            get {
                return this._selectedIndex;
            }
            set {
                this._selectedIndex = value;
                this._selectedID = null;
                this.ClearItemSelection();
            }
        }

        public string Text {
            get {
                return this._text;
            }
            set {
                this._text = value;
            }
        }

        public override bool UseNative {
            get {
                return this._useNative;
            }
            set {
                this._useNative = value;
            }
        }

        public override string IdName {
            get {
                return "RadioButtonGroup";
            }
        }

        internal string SelectedID {
            get {
                return this._selectedID;
            }
            set {
                this._selectedID = value;
                this._selectedIndex = null;
                this.ClearItemSelection();
            }
        }

        private void ClearItemSelection() {
            System.Collections.Generic.List<RadioButtonModel> items = this.Items;
            if (items == null) {
                return;
            }
            foreach (RadioButtonModel item in items) {
                if (item.Selected.HasValue) {
                    item.Selected = null;
                }
            }
        }
    }

    internal class RadioButtonGroupRenderer : MobileRendererBase {
        private RadioButtonGroupModel _radioButtonGroup;
        public RadioButtonGroupRenderer(System.Web.Mvc.HtmlHelper helper, RadioButtonGroupModel model) : base(helper, model) {
            if (model == null) {
                throw new System.ArgumentNullException("model");
            }
            this._radioButtonGroup = model;
        }

        protected override string TagName {
            get {
                return "fieldset";
            }
        }

        public override string Resource {
            get {
                return "";
            }
        }

        protected override void BeforeRenderingElement(System.Web.Mvc.TagBuilder tag) {
            base.BeforeRenderingElement(tag);
            string html = "";
            if (!string.IsNullOrEmpty(this._radioButtonGroup.Text)) {
                html += "<legend>" + this._radioButtonGroup.Text + "</legend>";
            }
            string groupName = this._radioButtonGroup.InputName;
            if (string.IsNullOrEmpty(groupName)) {
                groupName = this._radioButtonGroup.ID;
            }
            int? selectedIndex = this._radioButtonGroup.SelectedIndex;
            string selectedId = selectedIndex.HasValue ? null : this._radioButtonGroup.SelectedID;
            System.Collections.Generic.List<RadioButtonModel> items = this._radioButtonGroup.Items;
            int count = items == null ? 0 : items.Count;
            for (int index = 0; index < count; index++) {
                RadioButtonModel item = items[index];
                item.GroupName = groupName;
                string value = item.ID;
                if (string.IsNullOrEmpty(value)) {
                    value = index.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                item.Value = value;
                if (!selectedIndex.HasValue && value.Equals(selectedId)) {
                    selectedIndex = index;
                }
                if (item.Selected.HasValue) {
                    if (item.Selected.Value) {
                        selectedIndex = index;
                        selectedId = null;
                    } else if (selectedIndex.HasValue && selectedIndex.Value == index) {
                        selectedIndex = -1;
                    }
                }
            }
            for (int index = 0; index < count; index++) {
                RadioButtonModel item = items[index];
                item.Selected = selectedIndex.HasValue && index == selectedIndex.Value;
                if (this._radioButtonGroup.Mini.HasValue && !item.Mini.HasValue) {
                    item.Mini = this._radioButtonGroup.Mini;
                }
                item.UseNative = this._radioButtonGroup.UseNative;
                if (!string.IsNullOrEmpty(this._radioButtonGroup.Theme) && string.IsNullOrEmpty(item.Theme)) {
                    item.Theme = this._radioButtonGroup.Theme;
                }
                RadioButtonRenderer renderer = new RadioButtonRenderer(Helper, item);
                html += renderer.Render();
            }
            tag.InnerHtml = html;
        }

        protected override string RoleName {
            get {
                return "controlgroup";
            }
        }
    }

    public class RadioButtonGroupWrapper {
        private System.Web.Mvc.HtmlHelper _helper;

        public RadioButtonGroupModel Model { get; set; }

        public RadioButtonGroupWrapper(System.Web.Mvc.HtmlHelper helper) {
            this._helper = helper;
            this.Model = new RadioButtonGroupModel();
        }

        public RadioButtonGroupWrapper Items(System.Action<RadioButtonModelsBuilder> itemsBuilder) {
            RadioButtonModelsBuilder builder = new RadioButtonModelsBuilder();
            itemsBuilder(builder);
            this.Model.Items = builder.GroupItems;
            return this;
        }

        public RadioButtonGroupWrapper ID(string id) {
            this.Model.ID = id;
            return this;
        }

        public RadioButtonGroupWrapper Theme(string theme) {
            this.Model.Theme = theme;
            return this;
        }

        public RadioButtonGroupWrapper Mini(bool? mini) {
            this.Model.Mini = mini;
            return this;
        }

        public RadioButtonGroupWrapper Horizontal(bool horizontal) {
            this.Model.Horizontal = horizontal;
            return this;
        }

        public RadioButtonGroupWrapper SelectedIndex(int selectedIndex) {
            this.Model.SelectedIndex = selectedIndex;
            return this;
        }

        public RadioButtonGroupWrapper Text(string text) {
            this.Model.Text = text;
            return this;
        }

        public RadioButtonGroupWrapper UseNative(bool useNative) {
            this.Model.UseNative = useNative;
            return this;
        }

        public RadioButtonGroupWrapper Defaults(bool? defaults) {
            this.Model.Defaults = defaults;
            return this;
        }

        public System.Web.Mvc.MvcHtmlString Render() {
            return System.Web.Mvc.MvcHtmlString.Create(new RadioButtonGroupRenderer(this._helper, this.Model).Render());
        }
    }

    public class RatingModel : MobileModelWidgetBase {
        private string _selector;
        public RatingModel() {
        }

        public System.Collections.Generic.IDictionary<string, object> HtmlAttributes { get; set; }

        public double? Value {
            get {
                return GetDouble("value");
            }
            set {
                SetDouble("value", value);
            }
        }

        public int? VoteCount {
            get {
                return GetInt("voteCount");
            }
            set {
                SetInt("voteCount", value);
            }
        }

        public bool? ReadOnly {
            get {
                return GetBool("readOnly");
            }
            set {
                SetBool("readOnly", value);
            }
        }

        public int? VoteWidth {
            get {
                return GetInt("voteWidth");
            }
            set {
                SetInt("voteWidth", value);
            }
        }

        public int? VoteHeight {
            get {
                return GetInt("voteHeight");
            }
            set {
                SetInt("voteHeight", value);
            }
        }

        public static double? GetClientValue(System.Web.HttpRequest request, string name) {
            System.Collections.Specialized.NameValueCollection parameters = request.Params;
            return StrToNum(parameters == null ? null : parameters[name]);
        }

        public static double? GetClientValue(System.Web.Mvc.Controller controller, string name) {
            if (controller == null || controller.Request == null) {
                return null;
            }
            System.Collections.Specialized.NameValueCollection parameters = controller.Request.Params;
            return StrToNum(parameters == null ? null : parameters[name]);
        }

        public static double? GetClientValue(System.Web.Mvc.HtmlHelper helper, string name) {
            return StrToNum(StringFromClient(helper, name));
        }

        private static double? StrToNum(string str) {
            if (str == null) {
                return null;
            }
            double number;
            if (str.Length > 0 && str != "null" && ConvertUtils.TryChangeType<double>(str, out number)) {
                return number;
            }
            return null;
        }

        private static string StringFromClient(System.Web.Mvc.HtmlHelper helper, string name) {
            System.Collections.Specialized.NameValueCollection parameters = null;
            object request = null;
            if (helper != null && helper.ViewContext != null && helper.ViewContext.HttpContext != null) {
                request = helper.ViewContext.HttpContext.Request;
            }
            if (request == null && System.Web.HttpContext.Current != null) {
                request = System.Web.HttpContext.Current.Request;
            }
            if (request is System.Web.HttpRequestBase) {
                parameters = ((System.Web.HttpRequestBase)request).Params;
            } else if (request is System.Web.HttpRequest) {
                parameters = ((System.Web.HttpRequest)request).Params;
            }
            if (parameters != null) {
                return parameters[name];
            }
            return null;
        }

        public override string Selector {
            get {
                if (string.IsNullOrEmpty(this._selector)) {
                    this._selector = ":jqmData(role='igrating')";
                }
                return this._selector;
            }
            set {
                this._selector = value;
            }
        }

        public override string IdName {
            get {
                return "Rating";
            }
        }
    }

    internal class RatingRenderer : MobileRendererBase {
        private RatingModel _rating;
        public RatingRenderer(System.Web.Mvc.HtmlHelper helper, RatingModel model) : base(helper, model) {
            if (model == null) {
                throw new System.ArgumentNullException("model");
            }
            this._rating = model;
        }

        public override string Resource {
            get {
                return "igmRating";
            }
        }

        protected override void BeforeRenderingElement(System.Web.Mvc.TagBuilder tag) {
            base.BeforeRenderingElement(tag);
            tag.MergeAttributes(this._rating.HtmlAttributes);
            string inputName = this._rating.InputName;
            if (!string.IsNullOrEmpty(inputName)) {
                System.Web.Mvc.TagBuilder input = new System.Web.Mvc.TagBuilder("input");
                input.MergeAttribute("name", inputName);
                input.MergeAttribute("type", "hidden");
                tag.InnerHtml = input.ToString(System.Web.Mvc.TagRenderMode.Normal);
            }
        }

        protected override void AfterRenderedElement(System.Text.StringBuilder builder) {
            base.AfterRenderedElement(builder);
            if (this._rating.FixedClientEvents != null && this._rating.FixedClientEvents.Keys.Count > 0) {
                builder.Append("<script type='text/javascript'>\r\n");
                builder.Append("$(document).bind('_igRatingOptions', function (evnt, args) {\r\n");
                builder.Append("\tif (args.element && args.element[0] && args.element[0].id === '" + this._rating.ID + "') {\r\n");
                builder.Append("\t\t$.extend(args.options, {");
                foreach (System.Collections.Generic.KeyValuePair<string, string> clientEvent in this._rating.FixedClientEvents) {
                    builder.Append(clientEvent.Key + ":" + clientEvent.Value + ",");
                }
                builder.Append("});\r\n");
                builder.Append("\t}\r\n");
                builder.Append("});\r\n");
                builder.Append("</script>\r\n");
            }
        }

        protected override string RoleName {
            get {
                return "igrating";
            }
        }
    }

    public class RatingWrapper {
        private System.Web.Mvc.HtmlHelper _helper;

        public RatingModel Model { get; set; }

        public RatingWrapper(System.Web.Mvc.HtmlHelper helper) {
            this._helper = helper;
            this.Model = new RatingModel();
        }

        public RatingWrapper ID(string id) {
            this.Model.ID = id;
            return this;
        }

        public RatingWrapper Value(double? value) {
            this.Model.Value = value;
            return this;
        }

        public RatingWrapper VoteCount(int? voteCount) {
            this.Model.VoteCount = voteCount;
            return this;
        }

        public RatingWrapper ReadOnly(bool? readOnly) {
            this.Model.ReadOnly = readOnly;
            return this;
        }

        public RatingWrapper VoteWidth(int? voteWidth) {
            this.Model.VoteWidth = voteWidth;
            return this;
        }

        public RatingWrapper VoteHeight(int? voteHeight) {
            this.Model.VoteHeight = voteHeight;
            return this;
        }

        public RatingWrapper HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes) {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public System.Web.Mvc.MvcHtmlString Render() {
            return System.Web.Mvc.MvcHtmlString.Create(new RatingRenderer(this._helper, this.Model).Render());
        }
    }
}

namespace Infragistics.Web.Mvc.Mobile.Resources {
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
    internal class CommonStrings {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal CommonStrings() {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new System.Resources.ResourceManager("Infragistics.Web.Mvc.Mobile.Resources.CommonStrings", typeof(CommonStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ClearSearchButtonTextDefault {
            get {
                return ResourceManager.GetString("ClearSearchButtonTextDefault", resourceCulture);
            }
        }

        internal static string Collapsible_CollapseCueText {
            get {
                return ResourceManager.GetString("Collapsible_CollapseCueText", resourceCulture);
            }
        }

        internal static string Collapsible_ExpandCueText {
            get {
                return ResourceManager.GetString("Collapsible_ExpandCueText", resourceCulture);
            }
        }

        internal static string JQueryMobileVersionTooLowErrorMessage {
            get {
                return ResourceManager.GetString("JQueryMobileVersionTooLowErrorMessage", resourceCulture);
            }
        }

        internal static string LE_CannotSetPropertyMessage {
            get {
                return ResourceManager.GetString("LE_CannotSetPropertyMessage", resourceCulture);
            }
        }

        internal static string ListView_MustImplementIQueryable {
            get {
                return ResourceManager.GetString("ListView_MustImplementIQueryable", resourceCulture);
            }
        }

        internal static string ListView_NoBindingKey {
            get {
                return ResourceManager.GetString("ListView_NoBindingKey", resourceCulture);
            }
        }

        internal static string ListView_NoParentBindings {
            get {
                return ResourceManager.GetString("ListView_NoParentBindings", resourceCulture);
            }
        }

        internal static string SelectMenu_CloseText {
            get {
                return ResourceManager.GetString("SelectMenu_CloseText", resourceCulture);
            }
        }

        internal static string ToggleSwitch_DefaultOffText {
            get {
                return ResourceManager.GetString("ToggleSwitch_DefaultOffText", resourceCulture);
            }
        }

        internal static string ToggleSwitch_DefaultOnText {
            get {
                return ResourceManager.GetString("ToggleSwitch_DefaultOnText", resourceCulture);
            }
        }
    }
}
