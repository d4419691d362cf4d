/*
 * Abstract fluent base for financial series that records axis names, open, high, low, close and
 * volume member paths, a negative brush, and category style and transition options on Model.
 * Member paths can be given as strings or as lambda expressions over the data type T, which are
 * reduced to a property name. Each setter returns this cast to A so chained calls keep the
 * concrete series type, and a later call overwrites an earlier one for the same option.
 */
using System;
using Newtonsoft.Json;

using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json.Linq;
using Infragistics.Web.Mvc;


namespace Infragistics.Web.Mvc
{
	public abstract class FinancialSeries<T, M, A> : Series<T,M,A>
		where T : class
		where M : FinancialSeriesModel, new()
		where A : FinancialSeries<T, M, A>
    {

		public A OpenMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
		    // The fresh ViewDataDictionary<T> holds no model; only PropertyName is used, and it is
		    // the last member, so x => x.Quote.Open stores Open, not a dotted path.
		    var md = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			this.Model.OpenMemberPath = md.PropertyName;
            return (A)((object)this);
        }

		public A HighMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
		    var md = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			this.Model.HighMemberPath = md.PropertyName;
            return (A)((object)this);
        }

		public A LowMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
		    var md = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			this.Model.LowMemberPath = md.PropertyName;
            return (A)((object)this);
        }

		public A CloseMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
		    var md = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			this.Model.CloseMemberPath = md.PropertyName;
            return (A)((object)this);
        }

		public A VolumeMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
		    var md = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			this.Model.VolumeMemberPath = md.PropertyName;
            return (A)((object)this);
        }


		// NegativeBrush
		public A NegativeBrush(string negativeBrush)
		{
			this.Model.NegativeBrush = negativeBrush;
			return (A)((object)this);
		}
		/// <summary>
		/// The caller configures a new Brush, whose model is serialized with ToJson and stored
		/// instead of a string given directly; this overload and the string one write the same
		/// property.
		/// </summary>
		public A NegativeBrush(Action<Brush> action) {
			var brush = new Brush();
			action(brush);
			this.Model.NegativeBrush = (brush.Model).ToJson();
			return (A)((object)this);
		}


		public A XAxis( string xAxis) {
			this.Model.XAxis = xAxis;
			return (A)((object)this);
		}
		public A YAxis( string yAxis) {
			this.Model.YAxis = yAxis;
			return (A)((object)this);
		}
		/// <summary>
		/// String overloads store the path unchecked, so a misspelled member is not caught here,
		/// unlike with the lambda forms.
		/// </summary>
		public A OpenMemberPath( string openMemberPath) {
			this.Model.OpenMemberPath = openMemberPath;
			return (A)((object)this);
		}
		public A HighMemberPath( string highMemberPath) {
			this.Model.HighMemberPath = highMemberPath;
			return (A)((object)this);
		}
		public A LowMemberPath( string lowMemberPath) {
			this.Model.LowMemberPath = lowMemberPath;
			return (A)((object)this);
		}
		public A CloseMemberPath( string closeMemberPath) {
			this.Model.CloseMemberPath = closeMemberPath;
			return (A)((object)this);
		}
		public A VolumeMemberPath( string volumeMemberPath) {
			this.Model.VolumeMemberPath = volumeMemberPath;
			return (A)((object)this);
		}
		public A IsCustomCategoryStyleAllowed( bool isCustomCategoryStyleAllowed) {
			this.Model.IsCustomCategoryStyleAllowed = isCustomCategoryStyleAllowed;
			return (A)((object)this);
		}
		public A TransitionInMode( CategoryTransitionInMode transitionInMode) {
			this.Model.TransitionInMode = transitionInMode;
			return (A)((object)this);
		}
		public A IsTransitionInEnabled( bool isTransitionInEnabled) {
			this.Model.IsTransitionInEnabled = isTransitionInEnabled;
			return (A)((object)this);
		}

    }
}
