using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public partial class InfragisticsSuite<TModel>
    {
       /// <summary>
       /// Every model-based Sparkline overload renders through this method.
       /// </summary>
       private MvcHtmlString SetupSparkline(SparklineModel sparklineModel)
        {
            return MvcHtmlString.Create(new SparklineRenderer(Helper, sparklineModel).Render());
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="sparkline">Sparkline model instance.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Sparkline(string id,
                               SparklineModel sparkline)
        {
            // Null gives ArgumentNullException and an empty string gives ArgumentException; either
            // one stops the call before the model is changed.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            else if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (sparkline == null)
            {
                // The parameter name reported in the exception is "XamSparklineModel", not the
                // actual parameter name.
                throw new ArgumentNullException("XamSparklineModel");
            }

            // Writes the id onto the caller's model, where it remains after rendering.
            sparkline.ID = id;

            return SetupSparkline(sparkline);
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="sparkline">Sparkline model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Sparkline.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Sparkline(SparklineModel sparkline,
                                        IDictionary<string, object> htmlAttributes)
        {
            if (sparkline == null)
            {
                throw new ArgumentNullException("XamSparklineModel");
            }

            // Replaces the model's attributes; a null argument clears them.
            sparkline.HtmlAttributes = htmlAttributes;

            return SetupSparkline(sparkline);
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="sparkline">Sparkline model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Sparkline.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Sparkline(SparklineModel sparkline,
                                        object htmlAttributes)
        {
            if (sparkline == null)
            {
                throw new ArgumentNullException("XamSparklineModel");
            }

            // The anonymous object is converted, and the result overwrites the model's existing
            // attributes.
            sparkline.HtmlAttributes =
                HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupSparkline(sparkline);
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="sparkline">Sparkline model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Sparkline.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Sparkline(string id,
                                        SparklineModel sparkline,
                                        IDictionary<string, object> htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            else if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (sparkline == null)
            {
                throw new ArgumentNullException("XamSparklineModel");
            }

            // The id and attributes are assigned before the shared render step reads them.
            sparkline.ID = id;
            sparkline.HtmlAttributes = htmlAttributes;

            return SetupSparkline(sparkline);
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="id">Unique control ID.</param>
        /// <param name="sparkline">Sparkline model instance.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Sparkline.</param>
        /// <returns>MvcHtmlString</returns>
        public MvcHtmlString Sparkline(string id,
                                        SparklineModel sparkline,
                                        object htmlAttributes)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            else if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (sparkline == null)
            {
                throw new ArgumentNullException("XamSparklineModel");
            }

            sparkline.ID = id;
            sparkline.HtmlAttributes =
                HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes);

            return SetupSparkline(sparkline);
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <returns>Sparkline</returns>
        public Sparkline<T> Sparkline<T>() where T : class
        {
            // The builder constrains T to reference types and renders nothing by itself.
            return new Sparkline<T>(Helper);
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="dataSource">Sparkline datasource.</param>
        /// <returns>Sparkline</returns>
        public Sparkline<T> Sparkline<T>(IQueryable dataSource) where T : class
        {
            // The nested object initializer sets properties on the Model the builder already has
            // instead of replacing it; this assumes the builder's constructor creates that Model.
            return new Sparkline<T>(Helper)
                   { Model = { DataSource = dataSource } };
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Sparkline.</param>
        /// <returns>Sparkline</returns>
        public Sparkline<T> Sparkline<T>(IDictionary<string, object> htmlAttributes) where T : class
        {
            return new Sparkline<T>(Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Sparkline.</param>
        /// <returns>Sparkline</returns>
        public Sparkline<T> Sparkline<T>(object htmlAttributes) where T : class
        {
            return new Sparkline<T>(Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes));
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="dataSource">Sparkline datasource.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Sparkline.</param>
        /// <returns>Sparkline</returns>
        public Sparkline<T> Sparkline<T>(IQueryable dataSource,
                                         IDictionary<string, object> htmlAttributes) where T : class
        {
            // The data source and the dictionary are both stored by reference on the existing
            // model.
            return new Sparkline<T>(Helper)
                   { Model = { DataSource = dataSource, HtmlAttributes = htmlAttributes } };
        }

        /// <summary>
        /// Returns a Sparkline helper instance.
        /// </summary>
        /// <param name="dataSource">Sparkline datasource.</param>
        /// <param name="htmlAttributes">Dictionary that contains the HTML attributes of the Sparkline.</param>
        /// <returns>Sparkline</returns>
        public Sparkline<T> Sparkline<T>(IQueryable dataSource,
                                         object htmlAttributes) where T : class
        {
            // The attributes are converted inside the initializer, after the builder has been
            // constructed.
            return new Sparkline<T>(Helper)
				   {
					   Model =
						   {
                               DataSource = dataSource,
							   HtmlAttributes =
								   HelperExtensions.AnonymousObjectToAttributes(Helper, htmlAttributes)
						   }
				   };
        }
    }
}
