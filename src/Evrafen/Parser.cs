/*
 * Decodes a framed, escaped byte stream one byte at a time with a state machine over shared static
 * fields, and builds outgoing frames. A frame is 0x11 0x12, an ID byte, the payload, then 0x11
 * 0x13, and a 0x11 inside it is sent as 0x11 0x14. Callers feed Process, poll RecordComplete, read
 * RecordID, RecordData and RecordLength, then call Reset, since COMPLETE ignores any further
 * bytes.
 */
namespace Evrafen
{
	internal static class Parser
	{
		private const int START = 1;
		private const int TRIGGER1 = 2;
		private const int TRIGGER2 = 3;
		private const int ID_EXCEPTION = 4;
		private const int ID = 5;
		private const int ENDTRIGGER1 = 6;
		private const int COMPLETE = 7;

		/// <summary>
		/// Because every field is static, only one byte stream can be parsed at a time.
		/// </summary>
		private static int RecordState = START;

		public static uint RecordLength = 0;
		public static byte RecordID = 0;

		private const int MAXRECLEN=8192;
		public static byte[] RecordData = new byte[MAXRECLEN];

		public static uint RecordOutLength = 0;
		public static byte[] RecordOut = new byte[MAXRECLEN];

		private static uint cs_count = 0;

		public static void Reset()
		{
			RecordState = START;
			RecordLength = 0;
			
			for(short i=0;i<MAXRECLEN;i++)
			{
				RecordData[i] = 0;
			}
		}

		public static int Process(byte data)
		{
			switch(RecordState)
			{
				case START:
					if(data == 0x11)
					{
						RecordState = TRIGGER1;
					}
					break;
				case TRIGGER1:
					if(data == 0x12)
					{
						RecordState = TRIGGER2;
					}
					else
					{
						RecordState = START;
					}
					break;
				case TRIGGER2:
					RecordID = data;
					// An ID equal to 0x11 arrives escaped as 0x11 0x14, so the next byte must be
					// 0x14.
					if(RecordID == 0x11)
					{
						RecordState = ID_EXCEPTION;
					}
					else
					{
						RecordState = ID;
					}
					break;
				case ID_EXCEPTION:
					if(data == 0x14)
					{
						RecordState = ID;
					}
					else
					{
						RecordState = START;
					}
					break;
				case ID:
					if(data == 0x11)
					{
						RecordState = ENDTRIGGER1;
					}
					else
					{
						RecordData[RecordLength++] = data;
						if(RecordLength == MAXRECLEN) 
						{
							RecordState = START;
						}
					}
					break;
				case (ENDTRIGGER1):
					if(data == 0x13)
					{
						RecordState = COMPLETE;
						//Check Checksome, return error if bad
						if(Checksum() != 0)
						{
							RecordState = START;
						}
					}
					else if(data == 0x14)  //escape sequence
					{
						RecordState = ID;
						RecordData[RecordLength++] = 0x11;
						if(RecordLength == MAXRECLEN)
						{
							RecordState = START;
						}
					}
					else
					{
						RecordState = START;   //invalid message reset and look for start trigger
					}
					break;
				case COMPLETE:
					break;
			}

			// Any return to START clears the length and zeroes all 8192 data bytes, including
			// after a payload hits MAXRECLEN.
			if(RecordState == START) {
			Reset();
			}
			return 0;
		}

		private static short Checksum()
		{
			byte temp;


			temp = RecordID;
			for(short i=0;i<RecordLength;i++)
			{
				// The ID XOR all payload bytes must be zero: ID 0x05 with payload 0x01 0x04 gives
				// 0x05^0x01^0x04 = 0 and is accepted.
				temp = (byte)(temp ^ RecordData[i]);
			}

			if(temp != 0)
			{
				return -1;
			}
			return 0; //No errors
		}

		public static bool RecordComplete()
		{
			if(RecordState == COMPLETE)
			{
				return true;
			}
			return false;
		}

		public static void Format(byte[] inrec, uint inlen)
		{
			uint pos = 0;
			RecordOut[pos++]=0x11;
			RecordOut[pos++]=0x12;
			// Input 0x05 0x11 yields 0x11 0x12 0x05 0x11 0x14 0x11 0x13, so RecordOutLength is 7.
			for(uint i=0;i<inlen;i++)
			{
				if(inrec[i] == 0x11)
				{
					RecordOut[pos++]=0x11;
					RecordOut[pos++]=0x14;
				}
				else
				{
					RecordOut[pos++]=inrec[i];
				}
			}
			RecordOut[pos++]=0x11;
			RecordOut[pos++]=0x13;

			RecordOutLength = pos;
		}
	}
}
