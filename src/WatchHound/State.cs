/*
 * Shared static fields that any code may read or set; nothing here makes Current, Last or
 * Validation hold one of the STATE_* or VS_* constants, or orders their changes.
 */
namespace WatchHound
{

	public static class State
	{
		// State Variables
		public const int STATE_NONE = 0;
		public const int STATE_REALTIME = 1;
		public const int STATE_STATISTICS = 2;
		public const int STATE_MESSAGE = 3;
		public const int STATE_PROCESS = 4;
		
		//Valid States
		public const int VS_UNLOADED = 0;
		public const int VS_LOADED = 1;
		public const int VS_INVALID = 2;
		public const int VS_VALID = 3;
		public static int Current;
		public static int Last;

		//Registration Files
		public static int RegCount;
		public static int TextCount;
		public static int CallCount;

		public static int CurrentBand;
		public static int CurrentFrequency;

		public static int LastDetectedFrequency;

		public static int Validation;

	}

}
