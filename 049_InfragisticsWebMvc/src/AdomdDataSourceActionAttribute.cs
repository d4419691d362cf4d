/*
 * Turns an MVC action into an XMLA-style endpoint. After the action sets an AdomdDataSourceModel
 * as its view model, OnActionExecuted reads the raw request body and deserializes it into a remote
 * request. It runs the matching discover or execute call on an AdomdDataProvider built from the
 * model's connection string, then writes the serialized answer back as UTF-8 JSON. Each provider
 * call is wrapped in a lambda and run synchronously through GetAsyncResult.
 * KVPCollectionFromDictionary converts the request's property, restriction and parameter
 * dictionaries into the provider's key-value lists.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;
using Infragistics.Olap;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla;

namespace Infragistics.Web.Mvc
{
    public class AdomdDataSourceActionAttribute : FilterAttribute, IActionFilter 
    {

        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
            // The action must have put an AdomdDataSourceModel into ViewData.Model; any other
            // model type, or none, yields null here and the filter throws instead of producing a
            // response.
            AdomdDataSourceModel model = filterContext.Controller.ViewData.Model as AdomdDataSourceModel;
            if (model == null)
            {
                throw new Exception("AdomdDataSourceModel is null.");
            }

            IRemoteRequestSerializer requestSerializer;
            // A null serializer on the model means JSON; a supplied one is used unchanged.
            if (model.RequestSerializer == null)
            {
                requestSerializer = new JsonRemoteRequestSerializer();
            }
            else
            {
                requestSerializer = model.RequestSerializer;
            }

            IRemoteResponseSerializer responseSerializer;
            if (model.ResponseSerializer == null)
            {
                // The same JSON request serializer class is the default for responses, so it acts
                // as both IRemoteRequestSerializer and IRemoteResponseSerializer.
                responseSerializer = new JsonRemoteRequestSerializer();
            }
            else
            {
                responseSerializer = model.ResponseSerializer;
            }

            // A new provider is created for every request from the model's connection string, so
            // nothing is shared between requests.
            var provider = new Infragistics.Olap.Adomd.Core.AdomdDataProvider(model.ConnectionString);
            var request = filterContext.HttpContext.Request;

            string inputString;
            // The whole body is read into one string before deserialization; disposing the reader
            // also closes the request input stream.
            using (var reader = new System.IO.StreamReader(request.InputStream))
            {
                inputString = reader.ReadToEnd();
            }
            
            var xmlaRequest = requestSerializer.DeserializeRequest(inputString);

            object result;

            // Dispatch compares the request type as an integer against RemoteRequestType values;
            // every discover case forwards Properties and Restrictions to the provider method of
            // the same name.
            switch ((int)xmlaRequest.Type)
            {
                case (int)RemoteRequestType.DiscoverCatalogs:
                    Func<Task<IEnumerable<Catalog>>> taskFunc1 = () =>
                    {
                        return provider.DiscoverCatalogsAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc1);
                    break;

                case (int)RemoteRequestType.DiscoverCubes:
                    Func<Task<IEnumerable<Cube>>> taskFunc2 = () =>
                    {
                        return provider.DiscoverCubesAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc2);
                    break;

                case (int)RemoteRequestType.DiscoverDimensions:
                    Func<Task<IEnumerable<Dimension>>> taskFunc3 = () =>
                    {
                        return provider.DiscoverDimensionsAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc3);
                    break;

                case (int)RemoteRequestType.DiscoverHierarchies:
                    Func<Task<IEnumerable<Hierarchy>>> taskFunc4 = () =>
                    {
                        return provider.DiscoverHierarchiesAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc4);
                    break;

                case (int)RemoteRequestType.DiscoverLevels:
                    Func<Task<IEnumerable<Level>>> taskFunc5 = () =>
                    {
                        return provider.DiscoverLevelsAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc5);
                    break;

                case (int)RemoteRequestType.DiscoverMeasures:
                    Func<Task<IEnumerable<Measure>>> taskFunc6 = () =>
                    {
                        return provider.DiscoverMeasuresAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc6);
                    break;

                case (int)RemoteRequestType.DiscoverMeasureGroups:
                    Func<Task<IEnumerable<MeasureGroup>>> taskFunc7 = () =>
                    {
                        return provider.DiscoverMeasureGroupsAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc7);
                    break;

                case (int)RemoteRequestType.DiscoverMeasureGroupDimensions:
                    Func<Task<IEnumerable<MeasureGroupDimension>>> taskFunc8 = () =>
                    {
                        return provider.DiscoverMeasureGroupDimensionsAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc8);
                    break;

                case (int)RemoteRequestType.DiscoverMembers:
                    Func<Task<IEnumerable<Member>>> taskFunc9 = () =>
                    {
                        return provider.DiscoverMembersAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc9);
                    break;

                case (int)RemoteRequestType.DiscoverKpis:
                    Func<Task<IEnumerable<Kpi>>> taskFunc10 = () =>
                    {
                        return provider.DiscoverKpisAsync(
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Restrictions));
                    };

                    result = GetAsyncResult(taskFunc10);
                    break;

                // Unlike the discover cases, this one forwards the Statement text, and its last
                // argument is built from Parameters rather than Restrictions.
                case (int)RemoteRequestType.ExecuteStatement:
                    Func<Task<Result>> taskFunc11 = () =>
                    {
                        return provider.ExecuteStatementAsync(
                            xmlaRequest.Statement,
                            KVPCollectionFromDictionary(xmlaRequest.Properties),
                            KVPCollectionFromDictionary(xmlaRequest.Parameters));
                    };

                    result = GetAsyncResult(taskFunc11);
                    break;
                // Any other request type leaves result null, which the check below turns into a
                // 400.
                default:
                    result = null;
                    break;
            }

            // Null covers both an unmatched request type and a provider call that returned null;
            // both get the same 400 response and message.
            if (result == null)
            {
                filterContext.Result = new HttpStatusCodeResult(400, "Unknown XmlaRequestType.");
                return;
            }

            // The request type goes to the serializer along with the result, since result is only
            // typed as object here.
            var response = responseSerializer.SerializeResponse(result, xmlaRequest.Type);

            // The serialized text is returned as-is with a JSON content type, whichever response
            // serializer produced it.
            filterContext.Result = new ContentResult
            {
                Content = response,
                ContentEncoding = System.Text.Encoding.UTF8,
                ContentType = "application/json"
            };
        }

        /// <summary>
        /// Starts the provider call on a dedicated long-running thread and blocks the request
        /// thread on its Result. The async call therefore begins away from the request's context,
        /// and its awaits do not resume on the blocked request thread. A failure surfaces as an
        /// AggregateException wrapping the AggregateException thrown by the inner Result.
        /// </summary>
        private object GetAsyncResult<T>(Func<Task<T>> taskFunc)
        {
           return Task.Factory.StartNew(() =>
            {
                return taskFunc.Invoke().Result;
            }, TaskCreationOptions.LongRunning)
            .Result;
        }

        /// <summary>
        /// A null dictionary returns null, which is passed straight to the provider; an empty one
        /// gives an empty list. Items follow the dictionary's enumeration order. For example,
        /// {"Catalog": "Sales"} becomes one KeyValueItem with Key "Catalog" and Value "Sales".
        /// </summary>
        private IEnumerable<KeyValueItem> KVPCollectionFromDictionary(Dictionary<string, string> dictionary)
        {
            if (dictionary == null)
            {
                return null;
            };

            var keyPairs = new List<KeyValueItem>();

            foreach (var kvp in dictionary)
            {
                keyPairs.Add(new KeyValueItem
                {
                    Key = kvp.Key,
                    Value = kvp.Value
                });
            }

            return keyPairs;
        }

        /// <summary>
        /// Left empty because all the work happens after the action has run and set the model.
        /// </summary>
        public void OnActionExecuting(ActionExecutingContext filterContext)
        { 
        }
    }
}
