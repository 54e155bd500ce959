// The language of the texts: tells when a language has been loaded
public static class Language
{
	public static System.Action onLanguageChange;
}
