/*
 * Holds parsed device records: Data carries only a record ID, MeasureData decodes a measurement
 * payload, and DetectData is a plain field holder.
 */
using System;
using System.Windows.Forms;


namespace WatchHound
{
	public class Data
	{
		public Byte id;
	}



	public class MeasureData
	{
		public short id = -1;
		public string address = "";
		private UInt16 value = 0;
		private UInt16 adc_count;
		public UInt16 frequency;
		public double threshold = 0;
		public double reading = 0;


		public MeasureData()
		{
		}


		//////////////////////////////////////////////////////
		//   Host receives
		//////////////////////////////////////////////////////
		public void Load( byte[] b, uint length )
		{
			try
			{
				int ptr = 0;
				// Payloads shorter than eight bytes leave every field at its previous value.
				// Otherwise four 16-bit words are read in machine order: raw reading, ADC count,
				// frequency and raw threshold.
				if( length >= 8 )
				{
					value = BitConverter.ToUInt16( b, ptr );
					ptr += 2;
					// Each raw percentage is doubled and clamped to 0..100, so 30 gives 60.0 and
					// 75 gives 100.
					reading = value * 2.0;                  //   0 to 100%
					reading = Math.Min( 100.0, Math.Max( 0.0, reading ) );

					adc_count = BitConverter.ToUInt16( b, ptr );
					ptr += 2;

					frequency = BitConverter.ToUInt16( b, ptr );
					ptr += 2;

					value = BitConverter.ToUInt16( b, ptr );
					ptr += 2;
					threshold = value * 2.0;              //   0 to 100%
					threshold = Math.Min( 100.0, Math.Max( 0.0, threshold ) );

				}
			}
			catch
			{
				MessageBox.Show( "Data Processing Error." );
			}
		}
	}



	public class DetectData
	{
		public short id = -1;
		public string address = "";
		public int seconds = 0;
		public int type = 0;
		public UInt16 frequency = 0;
		public double threshold = 0;
	}

}
