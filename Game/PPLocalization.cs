namespace PP_Localization
{
	// The report and magic-touch panels import this namespace; the text table itself is
	// PPLocalization below, in the global namespace, as PPUtil.NSLocalizedString calls it.
}

/// <summary>
/// The game's text table. The language is fixed to KO (PPUtil.GetLocalizeLanguageSetting) and the
/// keys are the Korean text itself, so with no table of its own a key comes back as itself, never
/// null.
/// </summary>
public class PPLocalization
{
	public static readonly PPLocalization instance = new PPLocalization();

	public string Get(string key)
	{
		return key ?? string.Empty;
	}
}
