namespace VideoOS.Common.Proxy.Server
{
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void AlertsGetAroundWithSpanCompletedEventHandler(object sender, AlertsGetAroundWithSpanCompletedEventArgs e);

	[System.Serializable]
	[System.Xml.Serialization.XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public enum EventSource
	{
		Undefined,
		Device,
		External,
		Hardware,
		Recorder,
		Server,
		System,
		Timer,
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void EventTriggerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void EventTriggerWithMetadataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetConfigurationCompletedEventHandler(object sender, GetConfigurationCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetCustomSettingDataGlobalCompletedEventHandler(object sender, GetCustomSettingDataGlobalCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetCustomSettingDataUserCompletedEventHandler(object sender, GetCustomSettingDataUserCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetServerVersionCompletedEventHandler(object sender, GetServerVersionCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetSmartClientVersionCompletedEventHandler(object sender, GetSmartClientVersionCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetVersionCompletedEventHandler(object sender, GetVersionCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetViewGroupDataCompletedEventHandler(object sender, GetViewGroupDataCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetViewGroupsCompletedEventHandler(object sender, GetViewGroupsCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void GetVmoServicesListCompletedEventHandler(object sender, GetVmoServicesListCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void MatrixMonitorActivateCameraCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void MatrixMonitorActivateScriptCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void QueryChangesCompletedEventHandler(object sender, QueryChangesCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void QueryRecorderInfoCompletedEventHandler(object sender, QueryRecorderInfoCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void SetCustomSettingDataGlobalCompletedEventHandler(object sender, SetCustomSettingDataGlobalCompletedEventArgs e);

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void SetCustomSettingDataUserCompletedEventHandler(object sender, SetCustomSettingDataUserCompletedEventArgs e);

	[System.Serializable]
	[System.Xml.Serialization.XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public enum SetCustomSettingResultType
	{
		UnspecifiedError,
		Success,
		ModifiedError,
	}

	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public delegate void SetViewGroupDataCompletedEventHandler(object sender, SetViewGroupDataCompletedEventArgs e);

	[System.Serializable]
	[System.Xml.Serialization.XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public enum SetViewGroupDataResultType
	{
		UnspecifiedError,
		Success,
		ReadOnlyError,
		ModifiedError,
	}

	[System.Serializable]
	[System.Xml.Serialization.XmlType(Namespace = "http://videoos.net/2/XProtectCSServerCommand")]
	[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
	public enum ViewGroupType
	{
		Normal,
	}
}
