// Stand-in for Unity's UnityEngine.Debug: messages go to standard error.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(Text(message)); }
		/// <summary>
		/// The context is ignored here; Unity links the Console entry to it.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + Text(message)); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
