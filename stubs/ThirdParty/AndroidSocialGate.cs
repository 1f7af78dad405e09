// Stand-in for the Android native plug-in's AndroidSocialGate: the share sheet is the standard output.
public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string packageNamePattern = "")
	{
		System.Console.WriteLine("Share [" + caption + "] (" + packageNamePattern + "):\n" + message);
	}
}
