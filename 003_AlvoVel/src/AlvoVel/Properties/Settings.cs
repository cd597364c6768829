/*
 * Provides one shared application-settings object: a synchronized instance is built once, when the
 * type is first used, and GetDefault hands it out.
 */
using System.Configuration;

namespace AlvoVel.Properties;

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
internal sealed class Settings : ApplicationSettingsBase
{
	public Settings()
	{
	}

	private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

	public static Settings GetDefault()
	{
		return defaultInstance;
	}
}
