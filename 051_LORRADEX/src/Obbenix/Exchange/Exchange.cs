#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Obbenix.Exchange {
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
  static class __Helper_SerializeMessage {
    public static void Serialize(global::Google.Protobuf.IMessage message, grpc::SerializationContext context) {
      #if GRPC_ENABLE_FAST_POINTERS_BINARY_COMPATIBILITY
      if (message is global::Google.Protobuf.IBufferMessage) {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }
  }
}

namespace Obbenix.Exchange {
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
  static class __Helper_DeserializeMessage {
    public static T Deserialize<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T> {
      #if GRPC_ENABLE_FAST_POINTERS_BINARY_COMPATIBILITY
      if (__Helper_MessageCache<T>.IsBufferMessage) {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }
  }
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
  static class __Helper_MessageCache<T> where T : global::Google.Protobuf.IMessage<T> {
    public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
  }
}

namespace Obbenix.Exchange {
  /// <summary>Service descriptor</summary>
  public static class Exchange
  {
    static readonly string __ServiceName = "obbenix.Exchange";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obbenix.Exchange.EmptyRequest> __Marshaller_obbenix_EmptyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage.Serialize, context => __Helper_DeserializeMessage.Deserialize(context, global::Obbenix.Exchange.EmptyRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obbenix.Exchange.EmptyResponse> __Marshaller_obbenix_EmptyResponse = grpc::Marshallers.Create(__Helper_SerializeMessage.Serialize, context => __Helper_DeserializeMessage.Deserialize(context, global::Obbenix.Exchange.EmptyResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obbenix.Exchange.InitResponse> __Marshaller_obbenix_InitResponse = grpc::Marshallers.Create(__Helper_SerializeMessage.Serialize, context => __Helper_DeserializeMessage.Deserialize(context, global::Obbenix.Exchange.InitResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obbenix.Exchange.AlibabaObjectResponse> __Marshaller_obbenix_AlibabaObjectResponse = grpc::Marshallers.Create(__Helper_SerializeMessage.Serialize, context => __Helper_DeserializeMessage.Deserialize(context, global::Obbenix.Exchange.AlibabaObjectResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obbenix.Exchange.InvokeMethodRequest> __Marshaller_obbenix_InvokeMethodRequest = grpc::Marshallers.Create(__Helper_SerializeMessage.Serialize, context => __Helper_DeserializeMessage.Deserialize(context, global::Obbenix.Exchange.InvokeMethodRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obbenix.Exchange.GetPropertyRequest> __Marshaller_obbenix_GetPropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage.Serialize, context => __Helper_DeserializeMessage.Deserialize(context, global::Obbenix.Exchange.GetPropertyRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obbenix.Exchange.SetPropertyRequest> __Marshaller_obbenix_SetPropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage.Serialize, context => __Helper_DeserializeMessage.Deserialize(context, global::Obbenix.Exchange.SetPropertyRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Obbenix.Exchange.ObjectNameRequest> __Marshaller_obbenix_ObjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage.Serialize, context => __Helper_DeserializeMessage.Deserialize(context, global::Obbenix.Exchange.ObjectNameRequest.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obbenix.Exchange.EmptyRequest, global::Obbenix.Exchange.EmptyResponse> __Method_Check = new grpc::Method<global::Obbenix.Exchange.EmptyRequest, global::Obbenix.Exchange.EmptyResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Check",
        __Marshaller_obbenix_EmptyRequest,
        __Marshaller_obbenix_EmptyResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obbenix.Exchange.EmptyRequest, global::Obbenix.Exchange.InitResponse> __Method_Init = new grpc::Method<global::Obbenix.Exchange.EmptyRequest, global::Obbenix.Exchange.InitResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Init",
        __Marshaller_obbenix_EmptyRequest,
        __Marshaller_obbenix_InitResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obbenix.Exchange.EmptyRequest, global::Obbenix.Exchange.EmptyResponse> __Method_Done = new grpc::Method<global::Obbenix.Exchange.EmptyRequest, global::Obbenix.Exchange.EmptyResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Done",
        __Marshaller_obbenix_EmptyRequest,
        __Marshaller_obbenix_EmptyResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obbenix.Exchange.EmptyRequest, global::Obbenix.Exchange.AlibabaObjectResponse> __Method_CreateMandant = new grpc::Method<global::Obbenix.Exchange.EmptyRequest, global::Obbenix.Exchange.AlibabaObjectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateMandant",
        __Marshaller_obbenix_EmptyRequest,
        __Marshaller_obbenix_AlibabaObjectResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obbenix.Exchange.InvokeMethodRequest, global::Obbenix.Exchange.AlibabaObjectResponse> __Method_InvokeMethod = new grpc::Method<global::Obbenix.Exchange.InvokeMethodRequest, global::Obbenix.Exchange.AlibabaObjectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InvokeMethod",
        __Marshaller_obbenix_InvokeMethodRequest,
        __Marshaller_obbenix_AlibabaObjectResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obbenix.Exchange.GetPropertyRequest, global::Obbenix.Exchange.AlibabaObjectResponse> __Method_GetProperty = new grpc::Method<global::Obbenix.Exchange.GetPropertyRequest, global::Obbenix.Exchange.AlibabaObjectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProperty",
        __Marshaller_obbenix_GetPropertyRequest,
        __Marshaller_obbenix_AlibabaObjectResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obbenix.Exchange.SetPropertyRequest, global::Obbenix.Exchange.AlibabaObjectResponse> __Method_SetProperty = new grpc::Method<global::Obbenix.Exchange.SetPropertyRequest, global::Obbenix.Exchange.AlibabaObjectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProperty",
        __Marshaller_obbenix_SetPropertyRequest,
        __Marshaller_obbenix_AlibabaObjectResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Obbenix.Exchange.ObjectNameRequest, global::Obbenix.Exchange.AlibabaObjectResponse> __Method_ObjectName = new grpc::Method<global::Obbenix.Exchange.ObjectNameRequest, global::Obbenix.Exchange.AlibabaObjectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ObjectName",
        __Marshaller_obbenix_ObjectNameRequest,
        __Marshaller_obbenix_AlibabaObjectResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Obbenix.Exchange.ObbenixReflection.Descriptor.Services[0]; }
    }

    /// <summary>Client for Exchange</summary>
    public class ExchangeClient : grpc::ClientBase<ExchangeClient>
    {
      /// <summary>Creates a new client for Exchange</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ExchangeClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Exchange that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ExchangeClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ExchangeClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ExchangeClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.EmptyResponse Check(global::Obbenix.Exchange.EmptyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Check(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.EmptyResponse Check(global::Obbenix.Exchange.EmptyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Check, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.EmptyResponse> CheckAsync(global::Obbenix.Exchange.EmptyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.EmptyResponse> CheckAsync(global::Obbenix.Exchange.EmptyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Check, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.InitResponse Init(global::Obbenix.Exchange.EmptyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Init(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.InitResponse Init(global::Obbenix.Exchange.EmptyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Init, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.InitResponse> InitAsync(global::Obbenix.Exchange.EmptyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.InitResponse> InitAsync(global::Obbenix.Exchange.EmptyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Init, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.EmptyResponse Done(global::Obbenix.Exchange.EmptyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Done(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.EmptyResponse Done(global::Obbenix.Exchange.EmptyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Done, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.EmptyResponse> DoneAsync(global::Obbenix.Exchange.EmptyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DoneAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.EmptyResponse> DoneAsync(global::Obbenix.Exchange.EmptyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Done, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse CreateMandant(global::Obbenix.Exchange.EmptyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateMandant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse CreateMandant(global::Obbenix.Exchange.EmptyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreateMandant, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> CreateMandantAsync(global::Obbenix.Exchange.EmptyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateMandantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> CreateMandantAsync(global::Obbenix.Exchange.EmptyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateMandant, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse InvokeMethod(global::Obbenix.Exchange.InvokeMethodRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InvokeMethod(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse InvokeMethod(global::Obbenix.Exchange.InvokeMethodRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InvokeMethod, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> InvokeMethodAsync(global::Obbenix.Exchange.InvokeMethodRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InvokeMethodAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> InvokeMethodAsync(global::Obbenix.Exchange.InvokeMethodRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InvokeMethod, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse GetProperty(global::Obbenix.Exchange.GetPropertyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetProperty(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse GetProperty(global::Obbenix.Exchange.GetPropertyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetProperty, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> GetPropertyAsync(global::Obbenix.Exchange.GetPropertyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPropertyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> GetPropertyAsync(global::Obbenix.Exchange.GetPropertyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetProperty, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse SetProperty(global::Obbenix.Exchange.SetPropertyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetProperty(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse SetProperty(global::Obbenix.Exchange.SetPropertyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetProperty, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> SetPropertyAsync(global::Obbenix.Exchange.SetPropertyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetPropertyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> SetPropertyAsync(global::Obbenix.Exchange.SetPropertyRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetProperty, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse ObjectName(global::Obbenix.Exchange.ObjectNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ObjectName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Obbenix.Exchange.AlibabaObjectResponse ObjectName(global::Obbenix.Exchange.ObjectNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ObjectName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> ObjectNameAsync(global::Obbenix.Exchange.ObjectNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ObjectNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::Obbenix.Exchange.AlibabaObjectResponse> ObjectNameAsync(global::Obbenix.Exchange.ObjectNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ObjectName, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ExchangeClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new ExchangeClient(configuration);
      }
    }

  }
}
#endregion
