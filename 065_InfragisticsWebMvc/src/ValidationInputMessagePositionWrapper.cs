/*
 * Fluent editor for a ValidationInputMessagePosition. It holds the very object it was given, so X
 * and Y change the caller's instance, and each setter returns the wrapper for chaining.
 */
namespace Infragistics.Web.Mvc
{
    public class ValidationInputMessagePositionWrapper
    {
        public ValidationInputMessagePosition Model { get; set; }

        public ValidationInputMessagePositionWrapper(ValidationInputMessagePosition model)
        {
            this.Model = model;
        }

        public ValidationInputMessagePositionWrapper X(int? x)
        {
            this.Model.X = x;

            return this;
        }

        public ValidationInputMessagePositionWrapper Y(int? y)
        {
            this.Model.Y = y;

            return this;
        }
    }
}
