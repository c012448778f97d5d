namespace VideoOS.Sdk.SystemInformation.RecorderServices
{
	using System;
	using System.ComponentModel;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;

	using VideoOS.Common.Proxy.Server;

	/// <summary>
	/// Client proxy of the recording server's command service.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	[System.Diagnostics.DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "RecorderCommandServiceSoap", Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	public partial class RecorderCommandService : SoapHttpClientProtocol
	{
		public RecorderCommandService()
		{
		}

		public void OutputActivateAsync(string token, Guid outputId)
		{
			this.InvokeAsync("OutputActivate", new object[] { token, outputId }, delegate { }, null);
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/OutputActivate", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void OutputActivate(string token, Guid outputId)
		{
			this.Invoke("OutputActivate", new object[] { token, outputId });
		}

		public void OutputDeactiveAsync(string token, Guid outputId)
		{
			this.InvokeAsync("OutputDeactive", new object[] { token, outputId }, delegate { }, null);
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/OutputDeactive", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void OutputDeactive(string token, Guid outputId)
		{
			this.Invoke("OutputDeactive", new object[] { token, outputId });
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/OutputGetState", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public IOState OutputGetState(string token, Guid outputId)
		{
			object[] results = this.Invoke("OutputGetState", new object[] { token, outputId });
			return ((IOState)(results[0]));
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/OutputTrigger", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void OutputTrigger(string token, Guid outputId, int duration)
		{
			this.Invoke("OutputTrigger", new object[] { token, outputId, duration });
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/PtzMoveToPreset", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void PtzMoveToPreset(string token, Guid cameraId, string presetName)
		{
			this.Invoke("PtzMoveToPreset", new object[] { token, cameraId, presetName });
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/SequencesGetAroundWithSpan", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public SequenceEntry[] SequencesGetAroundWithSpan(string token, Guid deviceId, DateTime time, TimeDuration timeSpanBefore, int maxCountBefore, TimeDuration timeSpanAfter, int maxCountAfter)
		{
			object[] results = this.Invoke("SequencesGetAroundWithSpan", new object[] { token, deviceId, time, timeSpanBefore, maxCountBefore, timeSpanAfter, maxCountAfter });
			return ((SequenceEntry[])(results[0]));
		}

		[SoapDocumentMethod("http://videoos.net/2/XProtectCSServerCommand/CameraGetStatistics", RequestNamespace = "http://videoos.net/2/XProtectCSServerCommand", ResponseNamespace = "http://videoos.net/2/XProtectCSServerCommand", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public CameraStatisticsInfo CameraGetStatistics(string token, Guid cameraId, bool reset)
		{
			object[] results = this.Invoke("CameraGetStatistics", new object[] { token, cameraId, reset });
			return ((CameraStatisticsInfo)(results[0]));
		}
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class SequenceEntry
	{
		public DateTime TimeBegin;
		public DateTime TimeTrigged;
		public DateTime TimeEnd;
	}

	[Serializable]
	[XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public partial class CameraStatisticsInfo
	{
		public Guid CameraId;
		public string Name;
		public DateTime SpawnTime;
		public string Codec;
		public int Width;
		public int Height;
		public double Fps;
		public double ReceivedKBytes;
		public int TotalFrames;
		public int MotionDetection;
		public int NotResponding;
		public int ActiveUsers;
		public int ConnectingUsers;
		public int RunningUsers;
	}
}
