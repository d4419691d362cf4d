/*
 * Fluent builder base for polar series. Each method writes one option into the PolarBaseModel held
 * in Model and returns the instance cast to the concrete builder type A, so chained calls keep the
 * subclass's own methods in reach. Member paths can be given either as strings or as lambdas over
 * the data type T. The lambda forms turn the expression into a property name through ASP.NET MVC
 * model metadata and then store it exactly as the string forms do.
 */
using System;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile {
    public abstract class PolarBase<T, M, A> : MarkerSeries<T, M, A> where T : class where M : PolarBaseModel, new() where A : PolarBase<T, M, A> {
        
        public A AngleMemberPath( string angleMemberPath ) {
            this.Model.AngleMemberPath = angleMemberPath;
            // The cast through object succeeds only when this instance really is an A, so each
            // concrete subclass must pass its own type as A or the cast throws
            // InvalidCastException.
            return (A)(object)this;
        }
        
        public A RadiusMemberPath( string radiusMemberPath ) {
            this.Model.RadiusMemberPath = radiusMemberPath;
            return (A)(object)this;
        }
        
        public A AngleAxis( string angleAxis ) {
            this.Model.AngleAxis = angleAxis;
            return (A)(object)this;
        }
        
        public A RadiusAxis( string radiusAxis ) {
            this.Model.RadiusAxis = radiusAxis;
            return (A)(object)this;
        }
        
        public A UseCartesianInterpolation( bool useCartesianInterpolation ) {
            this.Model.UseCartesianInterpolation = useCartesianInterpolation;
            return (A)(object)this;
        }
        
        public A MaximumMarkers( int maximumMarkers ) {
            this.Model.MaximumMarkers = maximumMarkers;
            return (A)(object)this;
        }
        
        public A TrendLineType( TrendLineType trendLineType ) {
            this.Model.TrendLineType = trendLineType;
            return (A)(object)this;
        }
        
        public A TrendLineBrush( string trendLineBrush ) {
            this.Model.TrendLineBrush = trendLineBrush;
            return (A)(object)this;
        }
        
        public A TrendLineThickness( double trendLineThickness ) {
            this.Model.TrendLineThickness = trendLineThickness;
            return (A)(object)this;
        }
        
        public A TrendLinePeriod( int trendLinePeriod ) {
            this.Model.TrendLinePeriod = trendLinePeriod;
            return (A)(object)this;
        }
        
        public A TrendLineZIndex( int trendLineZIndex ) {
            this.Model.TrendLineZIndex = trendLineZIndex;
            return (A)(object)this;
        }
        
        public A ClipSeriesToBounds( bool clipSeriesToBounds ) {
            this.Model.ClipSeriesToBounds = clipSeriesToBounds;
            return (A)(object)this;
        }

        public A AngleMemberPath<TProperty>( Expression<Func<T, TProperty>> expr ) {
            // PropertyName comes from the expression itself, so an empty ViewDataDictionary
            // suffices; expressions other than field, property, array index or indexer access
            // throw InvalidOperationException.
            ModelMetadata metadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            // PropertyName is the last member in the chain, so x => x.Position.Angle stores
            // "Angle".
            this.Model.AngleMemberPath = metadata.PropertyName;
            return (A)(object)this;
        }
        
        public A RadiusMemberPath<TProperty>( Expression<Func<T, TProperty>> expr ) {
            ModelMetadata metadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.RadiusMemberPath = metadata.PropertyName;
            return (A)(object)this;
        }

    }
}
