/*
 * Fluent builder methods for scatter-type series. Each one writes a single setting to the model
 * owned by the Series base and returns this cast to A, the concrete builder type, so chained calls
 * keep the derived type's methods. The axis names and member paths are plain strings, and the
 * member paths can also be given as lambdas that are reduced to a property name.
 */
using System;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public abstract class ScatterBase<T, M, A> : MarkerSeries<T, M, A>
        where T : class
        where M : ScatterBaseModel, new()
        where A : ScatterBase<T, M, A>
    {

        /// <summary>
        /// The cast to A succeeds because the constraint makes A a class deriving from this one. A
        /// builder declared with an unrelated A fails here at runtime.
        /// </summary>
        public A XAxis(string xAxis)
        {
            this.Model.XAxis = xAxis;
            return (A)this;

        }

        public A YAxis(string yAxis)
        {
            this.Model.YAxis = yAxis;
            return (A)this;
        }

        public A XMemberPath(string xMemberPath)
        {
            this.Model.XMemberPath = xMemberPath;
            return (A)this;
        }

        public A YMemberPath(string yMemberPath)
        {
            this.Model.YMemberPath = yMemberPath;
            return (A)this;
        }

        public A TrendLineType(TrendLineType trendLineType)
        {
            this.Model.TrendLineType = trendLineType;
            return (A)this;
        }
        public A TrendLineBrush(string trendLineBrush)
        {
            this.Model.TrendLineBrush = trendLineBrush;
            return (A)this;
        }
        public A TrendLineThickness(double trendLineThickness)
        {
            this.Model.TrendLineThickness = trendLineThickness;
            return (A)this;
        }
        public A TrendLinePeriod(int trendLinePeriod)
        {
            this.Model.TrendLinePeriod = trendLinePeriod;
            return (A)this;
        }
        public A MarkerCollisionAvoidance(CollisionAvoidanceType markerCollisionAvoidance)
        {
            this.Model.MarkerCollisionAvoidance = markerCollisionAvoidance;
            return (A)this;
        }
        public A TrendLineZIndex(int trendLineZIndex)
        {
            this.Model.TrendLineZIndex = trendLineZIndex;
            return (A)this;
        }
        public A MaximumMarkers(int maximumMarkers)
        {
            this.Model.MaximumMarkers = maximumMarkers;
            return (A)this;
        }


        /// <summary>
        /// ModelMetadata yields the name of the last member in the lambda, so x =&gt; x.Price gives
        /// "Price" and x =&gt; x.Quote.Price also gives "Price". Method calls and other non-member
        /// expressions throw.
        /// </summary>
        public A XMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            ModelMetadata m = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.XMemberPath = m.PropertyName; // No better way to fetch string property name from Lambda
            return (A)this;
        }
        public A YMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            ModelMetadata m = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.YMemberPath = m.PropertyName; // No better way to fetch string property name from Lambda
            return (A)this;
        }




    }
}
