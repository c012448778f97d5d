namespace VideoOS.Common.Proxy.Server
{
	using System;
	using System.ComponentModel;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;

	/// <summary>
	/// Client proxy of the management server's command service.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "ServerCommandServiceSoap", Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	public partial class ServerCommandService : SoapHttpClientProtocol
	{
		public ServerCommandService()
		{
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/Login", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string Login(Guid instanceId)
		{
			object[] results = this.Invoke("Login", new object[] { instanceId });
			return ((string)(results[0]));
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/GetConfiguration", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public ConfigurationInfo GetConfiguration(string token)
		{
			object[] results = this.Invoke("GetConfiguration", new object[] { token });
			return ((ConfigurationInfo)(results[0]));
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/EventTrigger", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void EventTrigger(string token, Guid eventId)
		{
			this.Invoke("EventTrigger", new object[] { token, eventId });
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/EventTriggerWithMetadata", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void EventTriggerWithMetadata(string token, Guid eventId, KeyValue[] metadata)
		{
			this.Invoke("EventTriggerWithMetadata", new object[] { token, eventId, metadata });
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/AlertsGetAroundWithSpan", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public AlertOccurrence[] AlertsGetAroundWithSpan(string token, Guid[] alertTypeIds, DateTime time, TimeDuration timeSpanBefore, int maxCountBefore, TimeDuration timeSpanAfter, int maxCountAfter)
		{
			object[] results = this.Invoke("AlertsGetAroundWithSpan", new object[] { token, alertTypeIds, time, timeSpanBefore, maxCountBefore, timeSpanAfter, maxCountAfter });
			return ((AlertOccurrence[])(results[0]));
		}
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class ConfigurationInfo
	{
		public RecorderInfo[] Recorders;
		public AlertTypeInfo[] AlertTypes;
		public EventTypeInfo[] EventTypes;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class RecorderInfo
	{
		public Guid RecorderId;
		public string Name;
		public string HostName;
		public string WebServerUri;
		public CameraInfo[] Cameras;
		public OutputInfo[] Outputs;
		public MicrophoneInfo[] Microphones;
		public SpeakerInfo[] Speakers;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class CameraInfo
	{
		public Guid DeviceId;
		public string Name;
		public PtzSettings PtzSettings;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class PtzSettings
	{
		public PresetInfo[] Presets;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class PresetInfo
	{
		public string Name;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class OutputInfo
	{
		public Guid DeviceId;
		public string Name;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class MicrophoneInfo
	{
		public Guid DeviceId;
		public string Name;
		public MicrophoneSecurity MicrophoneSecurity;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class MicrophoneSecurity
	{
		public bool Live;
		public bool Browse;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class SpeakerInfo
	{
		public Guid DeviceId;
		public string Name;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class AlertTypeInfo
	{
		public Guid AlertTypeId;
		public string Name;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class EventTypeInfo
	{
		public Guid EventTypeId;
		public string Name;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class AlertOccurrence
	{
		public Guid AlertId;
		public DateTime Time;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class TimeDuration
	{
		public long MicroSeconds;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class KeyValue
	{
		public string Key;
		public string Value;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GroupInfo
	{
		public Guid GroupId;
		public string Name;
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class AlertsGetAroundWithSpanCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal AlertsGetAroundWithSpanCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetConfigurationCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetConfigurationCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetCustomSettingDataGlobalCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetCustomSettingDataGlobalCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetCustomSettingDataUserCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetCustomSettingDataUserCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetServerVersionCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetServerVersionCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetSmartClientVersionCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetSmartClientVersionCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetVersionCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetVersionCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetViewGroupDataCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetViewGroupDataCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetViewGroupsCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetViewGroupsCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class GetVmoServicesListCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal GetVmoServicesListCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class LoginCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal LoginCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class QueryChangesCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal QueryChangesCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class QueryRecorderInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal QueryRecorderInfoCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class SetCustomSettingDataGlobalCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal SetCustomSettingDataGlobalCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class SetCustomSettingDataUserCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal SetCustomSettingDataUserCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class SetViewGroupDataCompletedEventArgs : AsyncCompletedEventArgs
	{
		internal SetViewGroupDataCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
		}
	}
}
