/*
 * Implements the XMLA discover and execute calls by posting a serialized request to one server URL
 * and deserializing the string reply. Each public method gets a task from SendRequest, which
 * starts a WebClient upload that UploadStringAsyncCompleted later completes. A continuation then
 * hands the reply to the response serializer with the same request type and casts the object it
 * returns. Discover methods pass properties and restrictions, while ExecuteStatementAsync passes
 * properties, parameters and the statement. The URL, credentials and both serializers are set at
 * construction and shared by every request.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Infragistics.Olap.Xmla
{
  using Infragistics.Olap.Core;
  using Infragistics.Olap.Core.Data;

  internal class RemoteXmlaDataProvder : IXmlaDataProvider
  {
    string _serverUrl;
    ICredentials _credentials;
    IRemoteRequestSerializer _requestSerializer;
    IRemoteResponseSerializer _responseSerializer;

    public RemoteXmlaDataProvder(string serverUrl, 
      ICredentials credentials, 
      IRemoteRequestSerializer requestSerializer, 
      IRemoteResponseSerializer responseSerializer)
    {
      this._serverUrl = serverUrl;
      this._credentials = credentials;
      this._requestSerializer = requestSerializer;
      this._responseSerializer = responseSerializer;
    }

    #region IXmlaDataProvider Members

    public Task<IEnumerable<Catalog>> DiscoverCatalogsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      Task<IEnumerable<Catalog>> res = this.SendRequest(
        RemoteRequestType.DiscoverCatalogs,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<Catalog>>((t) => 
        {
          // If the upload failed or was canceled, reading Result throws AggregateException here.
          // The returned task then faults with that exception instead of ending canceled.
          var response = t.Result;
          
          // The cast expects a sequence of Catalog for this request type. Any other object faults
          // the task with InvalidCastException, while null passes through as a null result.
          var deserResult = (IEnumerable<Catalog>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverCatalogs);
         
          return deserResult;
      });

      return res;
    }

    public Task<IEnumerable<Cube>> DiscoverCubesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      Task<IEnumerable<Cube>> res = this.SendRequest(
        RemoteRequestType.DiscoverCubes,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<Cube>>((t) => 
        {
          var response = t.Result;

          var deserResult = (IEnumerable<Cube>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverCubes);

          return deserResult;
      });

      return res;
    }

    public Task<IEnumerable<Dimension>> DiscoverDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      Task<IEnumerable<Dimension>> res = this.SendRequest(
        RemoteRequestType.DiscoverDimensions,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<Dimension>>((t) => 
        {
          var response = t.Result;

          var deserResult = (IEnumerable<Dimension>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverDimensions);

          return deserResult;
      });

      return res;
    }

    public Task<IEnumerable<Hierarchy>> DiscoverHierarchiesAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      Task<IEnumerable<Hierarchy>> res = this.SendRequest(
        RemoteRequestType.DiscoverHierarchies,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<Hierarchy>>((t) => 
        {
          var response = t.Result;

          var deserResult = (IEnumerable<Hierarchy>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverHierarchies);

          return deserResult;
      });

      return res;
    }

    public Task<IEnumerable<Level>> DiscoverLevelsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      Task<IEnumerable<Level>> res = this.SendRequest(
        RemoteRequestType.DiscoverLevels,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<Level>>((t) => 
        {
          var response = t.Result;

          var deserResult = (IEnumerable<Level>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverLevels);

          return deserResult;
      });

      return res;
    }

    public Task<IEnumerable<Measure>> DiscoverMeasuresAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      // Returning the continuation directly behaves the same as the methods that store it in a
      // local first.
      return this.SendRequest(
        RemoteRequestType.DiscoverMeasures,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<Measure>>((t) => 
        {
          var response = t.Result;
          var deserResult = (IEnumerable<Measure>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverMeasures);

          return deserResult;
      });
    }

    public Task<IEnumerable<MeasureGroup>> DiscoverMeasureGroupsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      return this.SendRequest(
        RemoteRequestType.DiscoverMeasureGroups,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<MeasureGroup>>((t) => 
        {
          var response = t.Result;
          var deserResult = (IEnumerable<MeasureGroup>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverMeasureGroups);

          return deserResult;
      });
    }

    public Task<IEnumerable<MeasureGroupDimension>> DiscoverMeasureGroupDimensionsAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      return this.SendRequest(
        RemoteRequestType.DiscoverMeasureGroupDimensions,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<MeasureGroupDimension>>((t) => 
        {
          var response = t.Result;
          var deserResult = (IEnumerable<MeasureGroupDimension>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverMeasureGroupDimensions);

          return deserResult;
      });
    }

    public Task<IEnumerable<Member>> DiscoverMembersAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      return this.SendRequest(
        RemoteRequestType.DiscoverMembers,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<Member>>((t) => 
        {
          var response = t.Result;

          var deserResult = (IEnumerable<Member>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverMembers);

          return deserResult;
      });
    }

    public Task<IEnumerable<Kpi>> DiscoverKpisAsync(IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> restrictions)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      return this.SendRequest(
        RemoteRequestType.DiscoverKpis,
        properties,
        restrictions, null, null).ContinueWith<IEnumerable<Kpi>>((t) => 
        {
          var response = t.Result;

          var deserResult = (IEnumerable<Kpi>)
            resSerializer.DeserializeResponse(response, RemoteRequestType.DiscoverKpis);

          return deserResult;
      });
    }

    public Task<Result> ExecuteStatementAsync(string statement, IEnumerable<KeyValueItem> properties, IEnumerable<KeyValueItem> parameters)
    {
      IRemoteResponseSerializer resSerializer = this._responseSerializer;
      // Restrictions are null for an execute, so the request's Restrictions dictionary is null,
      // just as Parameters is null in every discover call.
      Task<Result> res =  this.SendRequest(
        RemoteRequestType.ExecuteStatement,
        properties,
        null,
        parameters,
        statement).ContinueWith<Result>((t) => 
        {
          var response = t.Result;

          // Unlike the discover calls, the result is cast to a single Result, not a sequence.
          var deserResult = (Result)
            resSerializer.DeserializeResponse(response, RemoteRequestType.ExecuteStatement);

          return deserResult;
      });

      return res;
    }

    #endregion
    
    /// <summary>
    /// Exceptions while building the request are thrown synchronously from here and from the public
    /// method that called it, not through the returned task. Examples are duplicate keys, a
    /// serializer failure or a malformed server URL.
    /// </summary>
    private Task<string> SendRequest(RemoteRequestType type, 
      IEnumerable<KeyValueItem> properties, 
      IEnumerable<KeyValueItem> restrictions, 
      IEnumerable<KeyValueItem> parameters, 
      string statement)
    {
      // Each call gets its own WebClient with the stored credentials, so concurrent requests do
      // not share a client.
      WebClient wc = new WebClient();
      wc.Credentials = this._credentials;

      RemoteRequest request = new RemoteRequest
      {
        Type = type,
        Properties = this.DictionaryFromKVPCollection(properties),
        Restrictions = this.DictionaryFromKVPCollection(restrictions),
        Parameters = this.DictionaryFromKVPCollection(parameters),
        Statement = statement
      };

      string serializedRequest = this._requestSerializer.SerializeRequest(request);

      // The completion source travels as the upload's user state, which lets the single completion
      // handler find the task that belongs to this request.
      TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();
      // The handler is subscribed before UploadStringAsync starts, so the completed event has a
      // handler when it fires.
      wc.UploadStringCompleted += new UploadStringCompletedEventHandler(UploadStringAsyncCompleted);
      // The task is returned at once, before the POST finishes.
      wc.UploadStringAsync(new Uri(this._serverUrl), "POST", serializedRequest, tcs);

      return tcs.Task;
    }

    private void UploadStringAsyncCompleted(object sender, UploadStringCompletedEventArgs e)
    {
      var tcs = (TaskCompletionSource<string>)e.UserState;
      // Cancellation is checked before Error, so a canceled upload ends as a canceled task.
      if (e.Cancelled)
      {
        tcs.SetCanceled();
      }
      else if (e.Error != null)
      {
        tcs.SetException(e.Error);
      }
      else
      {
        // e.Result is read only in this branch, because it throws when the operation failed or was
        // canceled.
        tcs.SetResult(e.Result);
      }
    }
    /// <summary>
    /// Null stays null rather than becoming an empty dictionary, so the request carries null for an
    /// absent collection and an empty dictionary for an empty one.
    /// </summary>
    private Dictionary<string, string> DictionaryFromKVPCollection(IEnumerable<KeyValueItem> collection)
    {
      if (collection == null)
      {
        return null;
      }

      Dictionary<string, string> dict = new Dictionary<string, string>();
      foreach (var item in collection)
      {
        // Add throws ArgumentException on a repeated key and ArgumentNullException on a null key.
        // For items (a,1), (b,2) the result maps a to 1 and b to 2.
        dict.Add(item.Key, item.Value);
      }

      return dict;
    }
  }
}
