/*
 * Runs SQL queries against the BigQuery REST API and lists its metadata: projects, datasets,
 * tables, ML models and model columns. Every public entry point first resolves a token state for
 * the data source. It then builds an OAuth-signed request from BaseUrl and gets its answer through
 * success and error callbacks. Query rows are stream-parsed into one shared loader, page after
 * page, by job id and page token; when no token remains the loader is finished. Metadata lists
 * page the same way on nextPageToken and build up one list. Each step puts its follow-up requests'
 * handles, plus an action that cancels its own request, into the TaskHandle it returns.
 */
using Infragistics;
using System;
using System.Collections.Generic;
using Infragistics.ReportPlus.DataLayer.Api;
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer;

namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    public class BigQueryClient
    {
        /// <summary>
        /// 120 000 ms, so two minutes. It is sent as timeoutMs both in the first query body and in
        /// every next-page request.
        /// </summary>
        static readonly int TIMEOUT_MS = 120 * 1000;
        /// <summary>
        /// Used only by ReportPlusError, to log the raw error text before it is replaced.
        /// </summary>
        static readonly ILogger logger = LoggerFactory.Instance.GetLogger("BigQueryClient");

        /// <summary>
        /// The REST base URL every request starts at: the appSettings key "BigQueryBaseUrl" when
        /// set, else Google's own.
        /// </summary>
        public static string BaseUrl = System.Configuration.ConfigurationManager.AppSettings["BigQueryBaseUrl"] ?? "https://bigquery.googleapis.com/bigquery/v2/projects";

        /// <summary>
        /// Project entries shown next to the account's own projects. A query whose data-source
        /// project matches one of these ids is sent under another project (see the private RunQuery
        /// overload).
        /// </summary>
        static readonly CPReadOnlyList publicProjects = new CPList
        {
            // similar to Google BigQuery UI, we maintain this hardcoded project list
            BigQueryProviderModel.ProjectMetadataItem("bigquery-public-data", "BigQuery Public Data")
            , BigQueryProviderModel.ProjectMetadataItem("properati-data-public", "Properati Public Data")
        };

        /// <summary>
        /// Wraps WebBasedProvidersUtility.GetTokenState with the "BigQuery" key. The callback
        /// receives the token-state object, which the callers cast to TokenState before they build
        /// any request.
        /// </summary>
        static TaskHandle TokenState(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, DataLayerObjectSuccessBlock callback, DataLayerErrorBlock errorHandler)
        {
            return WebBasedProvidersUtility.GetTokenState(context, requestContext, dataSource, "BigQuery", (tokenStateObject) =>
            {
                callback(tokenStateObject);
                return;
            }, errorHandler);
        }

        /// <summary>
        /// Linear match of projectId against the Id of each hardcoded entry in publicProjects. Any
        /// id not in that list counts as non-public, including null.
        /// </summary>
        static bool IsPublicProject(string projectId)
        {
            for (int i = 0; i < publicProjects.Count; i++)
            {
                if (((MetadataItem)publicProjects[i]).Id == projectId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Entry point for running a query. The returned handle is created at once; the handle of
        /// the token lookup goes into it now, and the handle of the query goes in later from the
        /// callback, once the token state exists.
        /// </summary>
        public static TaskHandle RunQuery(IDataLayerContext context, IDataLayerRequestContext requestContext, string query, BaseDataSource ds, BaseDataSourceItem dsItem, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle task = new TaskHandle();

            TaskHandle taskHandle = TokenState(context, requestContext, ds, (ts) =>
            {
                task.AddInternalTask(RunQuery(context, requestContext, query, (TokenState)ts, ds, dsItem, loader, handler, errorHandler));
            }, errorHandler);

            task.AddInternalTask(taskHandle);

            return task;
        }
        /// <summary>
        /// Picks the project under whose URL the query is posted. For a public project it first
        /// lists projects, with the public entries included, and uses list[0]. API-returned
        /// projects come before the appended public ones in that list. Otherwise the data source's
        /// own project id is used directly.
        /// </summary>
        static TaskHandle RunQuery(IDataLayerContext context, IDataLayerRequestContext requestContext, string query, TokenState tokenState, BaseDataSource ds, BaseDataSourceItem dsItem, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            string projectId = BigQueryProviderModel.ProjectId(dsItem, ds);
            if (IsPublicProject(projectId))
            {
                // we cannot run a query in a public project, so we use the first project from bigquery
                TaskHandle task = new TaskHandle();
                // The token state already resolved is passed straight in, so the listing does not
                // look it up a second time.
                TaskHandle th = Projects(context, requestContext, ds, tokenState, true, (list) =>
                {
                    if (list.Count == 0)
                    {
                        // The query stops here, and neither the handler nor the loader is reached.
                        errorHandler(new ReportPlusError("At least one project needs to be available to query public samples"));
                        return;
                    }
                    TaskHandle th2 = RunQuery(context, requestContext, query, BigQueryProviderModel.ProjectMetadataItemProjectId(list[0]), tokenState, ds, dsItem, loader, handler, errorHandler);
                    task.AddInternalTask(th2);
                }, errorHandler);

                task.AddInternalTask(th);
                return task;
            }
            else
            {
                return RunQuery(context, requestContext, query, projectId, tokenState, ds, dsItem, loader, handler, errorHandler);
            }
            
        }
        /// <summary>
        /// Builds the POST body for the queries endpoint. The default dataset always comes from the
        /// data source, while the URL uses apiProjectId. Example: item project
        /// "bigquery-public-data", dataset "samples", apiProjectId "my-proj" gives POST
        /// BaseUrl/my-proj/queries with defaultDataset {projectId:"bigquery-public-data",
        /// datasetId:"samples"}.
        /// </summary>
        static TaskHandle RunQuery(IDataLayerContext context, IDataLayerRequestContext requestContext, string query, string apiProjectId, TokenState tokenState, BaseDataSource ds, BaseDataSourceItem dsItem, IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            string projectId = BigQueryProviderModel.ProjectId(dsItem, ds);
            string datasetId = BigQueryProviderModel.DatasetId(dsItem);

            var defaultDataset = new Dictionary<string, object>();
            defaultDataset["projectId"] = projectId;
            defaultDataset["datasetId"] = datasetId;

            // useLegacySql false makes BigQuery read the query as standard SQL. Unqualified table
            // names in it resolve against defaultDataset.
            Dictionary<string, object> body = new Dictionary<string, object>{
                { "query", query},
                { "defaultDataset", defaultDataset},
                { "useLegacySql", false},
                { "timeoutMs", TIMEOUT_MS}
            };

            string rawjson = NativeJSONUtility.Serialize(body);

            HttpRequestBuilder builder = RequestBuilder(requestContext, tokenState)
                .AppendStringToURL("/")
                .AppendStringToURL(apiProjectId)
                .AppendStringToURL("/queries")
                .SetHttpMethod(SessionHTTPMethod.POST)
                .SetContentType("application/json")
                .SetBody(rawjson);


            // Page count starts at 0 for the first response; NextPage passes it on increased by
            // one.
            return GetQueryResults(context, requestContext, builder, apiProjectId, tokenState, ds, dsItem, loader, 0, handler, errorHandler);
        }

        /// <summary>
        /// Sends one request, for the first query or for a next page, and stream-parses the JSON
        /// reply into the loader through BigQueryResponseJsonEventHandler. donotCallback makes sure
        /// that at most one of the parser-error, HTTP-error and success paths, or a cancel, ever
        /// reaches the callers. When a page token is present it chains NextPage; otherwise it
        /// finishes the loader.
        /// </summary>
        static TaskHandle GetQueryResults(IDataLayerContext context, IDataLayerRequestContext requestContext, HttpRequestBuilder builder, string apiProjectId, TokenState tokenState, BaseDataSource ds, BaseDataSourceItem dsItem, IDataLoader loader, int pageCount, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            // Declared before the parser handler so the handler's error callback can cancel it. It
            // is still null if the parser fails before BuildAndExecute returns, hence the null
            // check inside.
            IRequest request = null;
            bool donotCallback = false;
            // Errors found while parsing rows go straight to errorHandler. They also set
            // donotCallback, so the HTTP success or error handler that fires later stays silent.
            BigQueryResponseJsonEventHandler jsonPushEventHandler = new BigQueryResponseJsonEventHandler(loader, context, (re) =>
            {
                donotCallback = true;
                if (request != null) request.Cancel();
                errorHandler(re);
            });
            TaskHandle th = new TaskHandle();
            request = builder
                .ExpectJSONAndStreamParse(jsonPushEventHandler)
                .SetResponseType(SessionResponseType.JSON_MAP)
                .SetErrorHandler((e) =>
                {
                    if (donotCallback) return;
                    donotCallback = true;
                    // ReportPlusError swaps the raw body for the inner error.message of the JSON
                    // error, when one is there, before the error is wrapped for the data source.
                    errorHandler(ReportPlusError(e, ds));
                })
                .SetSuccessHandler((o) =>
                {
                    if (donotCallback) return;
                    donotCallback = true;

                    // LoaderPrepared false means the parser never got to the point of setting up
                    // the loader for rows. The request is then reported as failed instead of
                    // finished empty.
                    if (jsonPushEventHandler.LoaderPrepared)
                    {
                        if (CPStringUtility.IsNullOrEmpty(jsonPushEventHandler.PageToken))
                        {
                            // No page token means this was the last page, so the rows gathered so
                            // far in the loader are finalized.
                            Finish(loader, handler, errorHandler);
                        }
                        else
                        {
                            // lets keep the task handle to fire up the next query
                            TaskHandle nextPageTask = NextPage(context, requestContext, apiProjectId, tokenState, ds, dsItem, loader, jsonPushEventHandler, pageCount + 1, handler, errorHandler);
                            th.AddInternalTask(nextPageTask);
                        }
                    }
                    else
                    {
                        errorHandler(new ReportPlusError("No rows were returned. Probably the query timed out."));
                    }
                })
                .BuildAndExecute();

            // Cancel action for this page. It silences the callbacks first, then stops the parser
            // and aborts the HTTP request. After a cancel, neither handler nor errorHandler is
            // called for this page.
            th.AddInternalTask(new TaskHandle(() =>
            {
                donotCallback = true;
                jsonPushEventHandler.StopProcessing();
                request.Cancel();
            }));
            return th;
        }
        /// <summary>
        /// Tries to read the body as JSON of the form {"error":{"message":...}}. When that shape is
        /// found, the message value replaces e.ErrorMessage in place and the original is logged.
        /// Any other body, or a null message, is left as it is. Either way the result is wrapped
        /// with the data source id.
        /// </summary>
        private static ReportPlusError ReportPlusError(CloudError e, BaseDataSource ds)
        {
            string message = e.ErrorMessage;
            if (message != null)
            {
                var jsonRes = NativeJSONUtility.Deserialize(message);
                if (jsonRes != null && jsonRes.ContainsKey("error"))
                {
                    var errorValue = jsonRes["error"];
                    if (errorValue is Dictionary<string, object>)
                    {
                        var errorDict = (Dictionary<string, object>)errorValue;
                        if (errorDict.ContainsKey("message"))
                        {
                            var messageValue = errorDict["message"];
                            logger.Info("Replacing error message with part of the error json info: {}", e.ErrorMessage);
                            e.ErrorMessage = messageValue.ToString();
                        }
                    }
                }
            }
            return WebBasedProvidersUtility.CreateReportPlusError(e, ds.Id);
        }

        /// <summary>
        /// Asks for the next page of an existing query job: BaseUrl/{apiProjectId}/queries/{JobId}
        /// with pageToken and timeoutMs as query parameters. The response goes through
        /// GetQueryResults again, so pages chain until no token comes back.
        /// </summary>
        static TaskHandle NextPage(IDataLayerContext context, IDataLayerRequestContext requestContext, string apiProjectId, TokenState tokenState, BaseDataSource ds, BaseDataSourceItem dsItem, IDataLoader loader, BigQueryResponseJsonEventHandler jsonPushEventHandler, int pageCount, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            HttpRequestBuilder builder = RequestBuilder(requestContext, tokenState)
                .AppendStringToURL("/")
                .AppendStringToURL(apiProjectId)
                .AppendStringToURL("/queries/")
                .AppendStringToURL(jsonPushEventHandler.JobId)
                .SetQueryParametersToURL(CreateNextPageQueryParams(jsonPushEventHandler));

            return GetQueryResults(context, requestContext, builder, apiProjectId, tokenState, ds, dsItem, loader, pageCount, handler, errorHandler);
        }
        /// <summary>
        /// Both values are read when the page is requested. The token is the one the parser found
        /// in the response just handled.
        /// </summary>
        static CPDictionary CreateNextPageQueryParams(BigQueryResponseJsonEventHandler jsonPushEventHandler)
        {
            CPDictionary queryParams = new CPDictionary();
            queryParams["pageToken"] = jsonPushEventHandler.PageToken;
            queryParams["timeoutMs"] = TIMEOUT_MS;
            return queryParams;
        }
        /// <summary>
        /// The handler runs only when loader.Finished returns true. When it returns false, the
        /// method returns without calling handler, and errorHandler has been passed to Finished.
        /// </summary>
        private static void Finish(IDataLoader loader, DataLayerSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            if (!loader.Finished(false, errorHandler))
            {
                return;
            }
            handler();
        }
        /// <summary>
        /// Every request gets a new builder, signed by a GoogleOAuthProvider made from the
        /// application context id and the Google keys that the token state's request factory
        /// resolves. The URL starts at BaseUrl, and callers append paths to it.
        /// </summary>
        static HttpRequestBuilder RequestBuilder(IDataLayerRequestContext requestContext, TokenState ts)
        {
            return HttpRequestBuilder.Create(new GoogleOAuthProvider(
                requestContext.ApplicationContextId,
                ts.RequestFactory.ResolveKeys(CloudProviderType.Google),
                CloudProviderType.Google), ts).SetURL(BaseUrl);
        }

        /// <summary>
        /// Public form of the project listing. It looks up the token state and always includes the
        /// hardcoded public projects.
        /// </summary>
        internal static TaskHandle Projects(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle th = new TaskHandle();
            th.AddInternalTask(TokenState(context, requestContext, dataSource, (o) =>
            {
                Projects(context, requestContext, dataSource, (TokenState)o, true, handler, errorHandler);
            }, errorHandler));
            return th;
        }
        /// <summary>
        /// Lists projects from the API, setting each item's project data from its "id" field. When
        /// includePublicProjects is set, copies of the public entries are added after the API
        /// results. The model listing passes false, so only the account's own projects are searched
        /// for datasets.
        /// </summary>
        internal static TaskHandle Projects(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, TokenState ts, bool includePublicProjects, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            // An empty path means GET on BaseUrl itself, which is the project list. Its items sit
            // under the "projects" key.
            return RequestMetadataItems(requestContext, "", dataSource, "projects", ts, (jsonO, miO) =>
            {
                BigQueryProviderModel.SetMetadataItemProjectData((MetadataItem)miO, ((CPJSONObject)jsonO).ResolveStringForKey("id"));
            }, (l) =>
            {
                if (includePublicProjects)
                {
                    for (int i = 0; i < publicProjects.Count; i++)
                    {
                        // A new item is made from each static entry, and DataSource is set on that
                        // new item. This keeps the shared static list free of any one data source.
                        MetadataItem mi = new MetadataItem((MetadataItem)publicProjects[i]);
                        mi.DataSource = dataSource;
                        l.Add(mi);
                    }
                }
                handler(l);
            }, errorHandler);
        }
        /// <summary>
        /// Looks up the token state, then hands off to the token-state overload. This is what
        /// Datasets and Tables use, so each of their calls looks up a token state of its own.
        /// </summary>
        internal static TaskHandle RequestMetadataItems(IDataLayerContext context, IDataLayerRequestContext requestContext, string strToAppendToUrl, BaseDataSource dataSource, string listKey, DoubleObjectBlock metadataItemConverter, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle th = new TaskHandle();
            th.AddInternalTask(TokenState(context, requestContext, dataSource, (o) =>
            {
                RequestMetadataItems(requestContext, strToAppendToUrl, dataSource, listKey, (TokenState)o, metadataItemConverter, handler, errorHandler);
            }, errorHandler));
            return th;
        }
        /// <summary>
        /// Starts paging with an empty result list and no page token.
        /// </summary>
        internal static TaskHandle RequestMetadataItems(IDataLayerRequestContext requestContext, string strToAppendToUrl, BaseDataSource dataSource, string listKey, TokenState ts, DoubleObjectBlock metadataItemConverter, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            return RequestMetadataItemsPage(requestContext, strToAppendToUrl, dataSource, listKey, ts, metadataItemConverter, handler, errorHandler, new List<MetadataItem>(), null);
        }
        /// <summary>
        /// Fetches one page of a list endpoint, converts its items, and adds them to
        /// previousResults. It recurses on nextPageToken and calls handler once with the full list.
        /// Example: 50 items plus token "t", then 20 items with no token, gives handler one list of
        /// 70. The same list object is passed through the whole chain.
        /// </summary>
        internal static TaskHandle RequestMetadataItemsPage(IDataLayerRequestContext requestContext, string strToAppendToUrl, BaseDataSource dataSource, string listKey, TokenState ts, DoubleObjectBlock metadataItemConverter, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler, List<MetadataItem> previousResults, string pageToken)
        {
            CPDictionary queryParams = new CPDictionary();
            // The first page is sent with no pageToken parameter at all.
            if (pageToken != null) queryParams["pageToken"] = pageToken;
            TaskHandle th = new TaskHandle();
            var request = RequestBuilder(requestContext, ts)
                .AppendStringToURL(strToAppendToUrl)
                .SetQueryParametersToURL(queryParams)
                .SetHttpMethod(SessionHTTPMethod.GET)
                .SetAccept("application/json")
                .SetErrorHandler((e) =>
                {
                    errorHandler(ReportPlusError(e, dataSource));
                })
                .SetSuccessHandler((o) =>
                {
                    // Items are added before the token check, so the last page's items are in the
                    // list that handler receives.
                    AddAll(previousResults, MetadataItems(listKey, o, dataSource, metadataItemConverter));

                    string nextPageToken = ((CPJSONObject)o).ResolveStringForKey("nextPageToken");
                    if (CPStringUtility.IsNullOrEmpty(nextPageToken))
                    {
                        handler(previousResults);
                    }
                    else
                    {
                        // lets keep the task handle to fire up the next query
                        th.AddInternalTask(RequestMetadataItemsPage(requestContext, strToAppendToUrl, dataSource, listKey, ts, metadataItemConverter, handler, errorHandler, previousResults, nextPageToken));
                    }
                }).BuildAndExecute();

            // Cancel action for the current page's request. Handles for later pages are added to
            // th from the success handler.
            th.AddInternalTask(new TaskHandle(() =>
            {
                if (request == null) return;
                request.Cancel();
            }));
            return th;
        }
        /// <summary>
        /// Token lookup, then the model listing across every dataset of every non-public project.
        /// </summary>
        internal static TaskHandle RequestModels(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle th = new TaskHandle();
            th.AddInternalTask(TokenState(context, requestContext, dataSource, (o) =>
            {
                RequestModels(context, requestContext, dataSource, (TokenState)o, handler, errorHandler);
            }, errorHandler));
            return th;
        }
        /// <summary>
        /// Token lookup, then one request for a single model's feature and label columns.
        /// </summary>
        internal static TaskHandle RequestModelColumns(IDataLayerContext context, IDataLayerRequestContext requestContext, string projectId, string datasetId, string modelId, BaseDataSource dataSource, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle th = new TaskHandle();
            th.AddInternalTask(TokenState(context, requestContext, dataSource, (o) =>
            {
                RequestModelColumns(requestContext, projectId, datasetId, modelId, dataSource, (TokenState)o, handler, errorHandler);
            }, errorHandler));
            return th;
        }

        /// <summary>
        /// Two stages. First every dataset of the account's projects is gathered, then models are
        /// fetched dataset by dataset into one list. Both stages' handles go into the returned
        /// task.
        /// </summary>
        internal static TaskHandle RequestModels(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, TokenState ts, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle task = new TaskHandle();

            task.AddInternalTask(AllDatasets(context, requestContext, dataSource, ts,
            (datasets) =>
            {
                task.AddInternalTask(RequestModelsForDatasets(requestContext, dataSource, ts, datasets, 0, new List<MetadataItem>(), handler, errorHandler));          
            }, 
            errorHandler));

            return task;
        }

        /// <summary>
        /// Projects are listed with public entries left out, then each project's datasets are
        /// fetched in turn and merged into one list.
        /// </summary>
        internal static TaskHandle AllDatasets(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, TokenState ts, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle task = new TaskHandle();

            task.AddInternalTask(Projects(context, requestContext, dataSource, ts, false,
            (projects) =>
            {
                task.AddInternalTask(RequestDatasetsForProjects(context, requestContext, dataSource, projects, 0, new List<MetadataItem>(), handler, errorHandler));
            },
            errorHandler));

            return task;
        }
        /// <summary>
        /// Walks the projects one at a time by position. Each project's datasets are added to the
        /// shared datasets list before the next call. Example: with 2 projects, position 0 and then
        /// 1 each fetch; position 2 equals Count and calls handler. An empty project list calls
        /// handler with an empty list at once.
        /// </summary>
        internal static TaskHandle RequestDatasetsForProjects(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, List<MetadataItem> projects, int position, List<MetadataItem> datasets, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle task = new TaskHandle();
            if (position == projects.Count)
            {
                handler(datasets);
            }
            else
            {
                // Only the project item's Id is used; Datasets puts it into the URL path.
                string projectId = projects[position].Id;

                task.AddInternalTask(Datasets(context, requestContext, dataSource, projectId, 
                (datasetList) =>
                {
                    AddAll(datasets, datasetList);
                    task.AddInternalTask(RequestDatasetsForProjects(context, requestContext, dataSource, projects, position + 1, datasets, handler, errorHandler));
                }, errorHandler));
            }
            return task;
        }
        /// <summary>
        /// Same sequential walk over the datasets. Project and dataset ids are read from each
        /// dataset item's properties, and each dataset's models are paged into the shared models
        /// list. An empty dataset list calls handler at once with no models.
        /// </summary>
        internal static TaskHandle RequestModelsForDatasets(IDataLayerRequestContext requestContext, BaseDataSource dataSource, TokenState ts, List<MetadataItem> datasets, int position, List<MetadataItem> models, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            TaskHandle task = new TaskHandle();
            if (position == datasets.Count)
            {
                handler(models);
            }
            else
            {
                var d = datasets[position];
                var projectId = (string)d.Properties.GetObjectValue(BigQueryProviderModel.PROPERTY_KEY_PROJECT_ID);
                var datasetId = (string)d.Properties.GetObjectValue(BigQueryProviderModel.PROPERTY_KEY_DATASET_ID);

                task.AddInternalTask(RequestModelsPage(requestContext, projectId, datasetId, dataSource, ts,
                (modelList) =>
                {
                    // modelList is the same object as models, because RequestModelsPage gets
                    // models as previousResults. So the walk only has to go on to the next
                    // position.
                    task.AddInternalTask(RequestModelsForDatasets(requestContext, dataSource, ts, datasets, position + 1, models, handler, errorHandler));
                }, errorHandler, models, null));
            }
            return task;
        }
        /// <summary>
        /// Pages through GET BaseUrl/{projectId}/datasets/{datasetId}/models the same way
        /// RequestMetadataItemsPage does. Models, not a converter, parses each page.
        /// </summary>
        internal static TaskHandle RequestModelsPage(IDataLayerRequestContext requestContext, string projectId, string datasetId, BaseDataSource dataSource, TokenState ts, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler, List<MetadataItem> previousResults, string pageToken)
        {
            CPDictionary queryParams = new CPDictionary();
            if (pageToken != null) queryParams["pageToken"] = pageToken;
            TaskHandle th = new TaskHandle();

            var url = "/" + projectId + "/datasets/" + datasetId + "/models";

            var request = RequestBuilder(requestContext, ts)
                .AppendStringToURL(url)
                .SetQueryParametersToURL(queryParams)
                .SetHttpMethod(SessionHTTPMethod.GET)
                .SetAccept("application/json")
                .SetErrorHandler((e) =>
                {
                    errorHandler(ReportPlusError(e, dataSource));
                })
                .SetSuccessHandler((o) =>
                {
                    AddAll(previousResults, Models(o, dataSource));

                    string nextPageToken = ((CPJSONObject)o).ResolveStringForKey("nextPageToken");
                    if (CPStringUtility.IsNullOrEmpty(nextPageToken))
                    {
                        handler(previousResults);
                    }
                    else
                    {
                        // lets keep the task handle to fire up the next query
                        th.AddInternalTask(RequestModelsPage(requestContext, projectId, datasetId, dataSource, ts, handler, errorHandler, previousResults, nextPageToken));
                    }
                }).BuildAndExecute();

            th.AddInternalTask(new TaskHandle(() =>
            {
                if (request == null) return;
                request.Cancel();
            }));
            return th;
        }

        /// <summary>
        /// One GET of BaseUrl/{projectId}/datasets/{datasetId}/models/{modelId}, with no paging.
        /// The empty parameter dictionary adds no query string values.
        /// </summary>
        internal static TaskHandle RequestModelColumns(IDataLayerRequestContext requestContext, string projectId, string datasetId, string modelId, BaseDataSource dataSource, TokenState ts, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            CPDictionary queryParams = new CPDictionary();
            TaskHandle th = new TaskHandle();

            var url = "/" + projectId + "/datasets/" + datasetId + "/models/" + modelId;

            var request = RequestBuilder(requestContext, ts)
                .AppendStringToURL(url)
                .SetQueryParametersToURL(queryParams)
                .SetHttpMethod(SessionHTTPMethod.GET)
                .SetAccept("application/json")
                .SetErrorHandler((e) =>
                {
                    errorHandler(ReportPlusError(e, dataSource));
                })
                .SetSuccessHandler((o) =>
                {
                    handler(ModelColumns(o, dataSource));
                }).BuildAndExecute();

            th.AddInternalTask(new TaskHandle(() =>
            {
                if (request == null) return;
                request.Cancel();
            }));
            return th;
        }

        /// <summary>
        /// Appends in order and leaves fromList unchanged. Duplicates are kept.
        /// </summary>
        static void AddAll(List<MetadataItem> toList, List<MetadataItem> fromList)
        {
            for (int i = 0; i < fromList.Count; i++)
            {
                toList.Add(fromList[i]);
            }
        }
        /// <summary>
        /// Turns each object under listKey into a MetadataItem. The display name comes from
        /// "friendlyName", which may be missing, and then the converter fills the ids. If the key
        /// is missing the result is an empty list, so that page adds nothing.
        /// </summary>
        static List<MetadataItem> MetadataItems(string listKey, object o, BaseDataSource ds, DoubleObjectBlock metadataItemConverter)
        {
            List<MetadataItem> list = new List<MetadataItem>();
            CPList projects = ((CPJSONObject)o).ResolveListForKey(listKey);
            if (projects == null) return list;

            for (int i = 0; i < projects.Count; i++)
            {
                CPJSONObject project = CPJSONObject.CreateFromJSONObject(projects[i]);
                MetadataItem mi = new MetadataItem();
                mi.DataSource = ds;
                mi.DisplayName = project.ResolveStringForKey("friendlyName");

                metadataItemConverter(project, mi);

                list.Add(mi);
            }
            return list;
        }

        /// <summary>
        /// Builds model items from the "models" array. Entries lacking modelReference or any of its
        /// three ids are dropped. Example: project p, dataset d, model m gives Id "p.d.m" and
        /// DisplayName "m (p.d)".
        /// </summary>
        static List<MetadataItem> Models(object o, BaseDataSource ds)
        {
            List<MetadataItem> list = new List<MetadataItem>();
            CPList models = ((CPJSONObject)o).ResolveListForKey("models");
            if (models == null) return list;

            for(int i = 0; i < models.Count; i++)
            {
                CPJSONObject model = CPJSONObject.CreateFromJSONObject(models[i]);
                MetadataItem mi = new MetadataItem();
                mi.DataSource = ds;

                CPJSONObject modelReference = model.ResolveJSONForKey("modelReference");
                if(modelReference != null) 
                {
                    string projectId = modelReference.ResolveStringForKey("projectId");
                    string datasetId = modelReference.ResolveStringForKey("datasetId");
                    string modelId = modelReference.ResolveStringForKey("modelId");

                    if(modelId != null && projectId != null && datasetId != null)
                    {
                        mi.Id = projectId + "." + datasetId + "." + modelId;
                        mi.DisplayName = modelId + " (" + projectId + "." + datasetId + ")";
                        mi.Properties.SetObjectValue(BigQueryProviderModel.PROPERTY_KEY_PROJECT_ID, projectId);
                        mi.Properties.SetObjectValue(BigQueryProviderModel.PROPERTY_KEY_DATASET_ID, datasetId);
                        mi.Properties.SetObjectValue(BigQueryProviderModel.PROPERTY_KEY_MODEL_ID, modelId);
                        if(model.ContainsKey("lastModifiedTime")) 
                        {
                            // lastModifiedTime is in milliseconds. Integer division turns it into
                            // whole seconds before the date conversion, so 90500 becomes 90
                            // seconds.
                            DateTime time = (DateTime) NativeDateUtility.ConvertTimeInSecondsToDate((long)(model.ResolveLongForKey("lastModifiedTime") / 1000));
                            mi.Properties.SetObjectValue("lastModifiedTime", time); 
                        }
                        
                        if(model.ContainsKey("modelType"))
                        {
                            mi.Properties.SetObjectValue("modelType", model.ResolveStringForKey("modelType"));
                        }

                        list.Add(mi);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Feature columns come first with group "input", then label columns with group "output". A
        /// response holding neither gives an empty list.
        /// </summary>
        static List<MetadataItem> ModelColumns(object o, BaseDataSource ds)
        {
            List<MetadataItem> result = new List<MetadataItem>();
            CPJSONObject json = (CPJSONObject) o;
            AddModelColumns(result, ds, json, "featureColumns", "input");
            AddModelColumns(result, ds, json, "labelColumns", "output");
            return result;
        }

        /// <summary>
        /// A missing key adds nothing. Columns without a name are skipped.
        /// </summary>
        private static void AddModelColumns(List<MetadataItem> result, BaseDataSource ds, CPJSONObject json, string key, string columnType)
        {
            CPList columns = json.ResolveListForKey(key);
            if(columns == null) return;

            for(int i = 0; i < columns.Count; i ++)
            {
                MetadataItem mi = LoadModelColumn(ds, CPJSONObject.CreateFromJSONObject(columns[i]), columnType);
                if(mi != null)
                {
                    result.Add(mi);
                }
            }
        }

        /// <summary>
        /// A column needs a "name", or null is returned. The type is kept only when there is a
        /// "type" object holding a typeKind. Item type and group mark it as a model column of the
        /// given input or output side.
        /// </summary>
        static MetadataItem LoadModelColumn(BaseDataSource ds, CPJSONObject columnJson, string columnType)
        {
            MetadataItem mi = new MetadataItem();
            mi.DataSource = ds;
            string name = columnJson.ResolveStringForKey("name");
            if(name == null) return null;

            mi.DisplayName = name;
            mi.Properties.SetObjectValue("name", name);

             if (columnJson.ContainsKey("type"))
                            {
                                CPJSONObject type = columnJson.ResolveJSONForKey("type");
                                if (type.ContainsKey("typeKind"))
                                {
                                    mi.Properties.SetObjectValue("type", type.ResolveStringForKey("typeKind"));
                                }
                            }

            mi.ItemType = BigQueryProviderModel.METADATA_ITEM_TYPE_MODEL_COLUMN;
            mi.GroupId = columnType;

            return mi;
        }


        /// <summary>
        /// Lists BaseUrl/{projectId}/datasets. Each dataset id comes from
        /// datasetReference.datasetId, while the project id is the argument, not a value from the
        /// response.
        /// </summary>
        internal static TaskHandle Datasets(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, string projectId, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            return RequestMetadataItems(context, requestContext, "/" + projectId + "/datasets", dataSource, "datasets", (jsonO, miO) =>
            {
                MetadataItem mi = (MetadataItem)miO;
                string datasetId = ((CPJSONObject)jsonO).ResolveJSONForKey("datasetReference").ResolveStringForKey("datasetId");
                BigQueryProviderModel.SetMetadataItemDatasetData(mi, projectId, datasetId);
            }, handler, errorHandler);
        }
        /// <summary>
        /// Lists the tables of one dataset. A "type" of exactly "VIEW" marks the item as a view.
        /// The table's full "id" field and the data source id are also stored on the item.
        /// </summary>
        internal static TaskHandle Tables(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, string projectId, string datasetId, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            return RequestMetadataItems(context, requestContext, "/" + projectId + "/datasets/" + datasetId + "/tables", dataSource, "tables", (jsonO, miO) =>
            {
                MetadataItem mi = (MetadataItem)miO;
                CPJSONObject json = (CPJSONObject)jsonO;
                string tableId = json.ResolveJSONForKey("tableReference")
                    .ResolveStringForKey("tableId");
                string type = json.ResolveStringForKey("type");
                bool isView = "VIEW" == type;

                BigQueryProviderModel.SetMetadataItemTableData(mi, projectId, datasetId, tableId, isView, dataSource.Id, json.ResolveStringForKey("id"));
            }, handler, errorHandler);
        }

        /// <summary>
        /// Same as RequestModels, which lists models across all datasets of the account's
        /// non-public projects.
        /// </summary>
        internal static TaskHandle Models(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            return RequestModels(context, requestContext, dataSource, handler, errorHandler);
        }

        /// <summary>
        /// Same as RequestModelColumns: one request that yields input and output column items for
        /// the named model.
        /// </summary>
        internal static TaskHandle ModelColumns(IDataLayerContext context, IDataLayerRequestContext requestContext, BaseDataSource dataSource, string projectId, string datasetId, string modelId, DataLayerMetadataItemListSuccessBlock handler, DataLayerErrorBlock errorHandler)
        {
            return RequestModelColumns(context, requestContext, projectId, datasetId, modelId, dataSource, handler, errorHandler);
        }
    }


    
}
