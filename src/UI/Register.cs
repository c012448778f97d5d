namespace VideoOS.Sdk.UI
{
	using System;
	using Microsoft.Win32;

	/// <summary>
	/// Writes and removes the registry keys that make a COM-registered class an ActiveX control.
	/// </summary>
	internal static class Register
	{
		/// <summary>
		/// Marks HKEY_CLASSES_ROOT\CLSID\{guid} of the type as a control.
		/// </summary>
		internal static void ComRegister(Type t)
		{
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + t.GUID.ToString("B")))
			{
				key.CreateSubKey("Control").Close();
				using (RegistryKey miscStatus = key.CreateSubKey("MiscStatus"))
					miscStatus.SetValue("", "131457");
			}
		}

		/// <summary>
		/// Removes the control keys written by <see cref="ComRegister"/>.
		/// </summary>
		internal static void ComUnregister(Type t)
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + t.GUID.ToString("B"), true))
			{
				if (key == null)
					return;
				key.DeleteSubKey("Control", false);
				key.DeleteSubKey("MiscStatus", false);
			}
		}
	}
}
