namespace WatchHound
{
	using System.Windows.Forms;
	using System.Collections.Generic;
	using Evrafen;
	using Evrafen.Registry;

	/// <summary>
	/// Owns one Sensor per registered slot and forwards their data events as its own.
	/// </summary>
	public class SensorCommand
	{
		private List<Sensor> SensorList = new List<Sensor>();
		private int Count;

		public SensorCommand()
		{
			// On an empty registry, offers the editor first so LoadList can pick up whatever the
			// user enters.
			if(Settings.SensorCount == 0)  //User hasn't registered the units yet.
			{
				DialogResult result = MessageBox.Show("No Sensors Have Been Registered. Would you like to enter one or more now?","No Sensors Registered", MessageBoxButtons.YesNo);

				switch(result)
				{
					case DialogResult.Yes:
						SensorListEditor e = new SensorListEditor();
						e.ShowDialog();
						break;
				}
			}

			LoadList();
		}

		//Creates all of the Sensor objects in the SensorList
		public void LoadList()
		{
			string ip = "";
			string mac = "";
			string name = "";
			string desc = "";

			string key = "";

			// Cleared so a reload doesn't double the list; the old sensors are not disconnected
			// here.
			SensorList.Clear();

			// Slots are read by index 0..SensorCount-1; a missing key falls back to an empty
			// string.
			for(short i=0;i<Settings.SensorCount;i++)
			{
				key = "SensorIP" + i.ToString();
				ip = Restore.Read(key,"");

				key = "SensorMAC" + i.ToString();
				mac = Restore.Read(key,"");

				key = "SensorSN" + i.ToString();
				// The serial number is read but its value is not kept.
				Restore.Read(key,"");

				key = "SensorName" + i.ToString();
				name = Restore.Read(key,"");

				key = "SensorDesc" + i.ToString();
				desc = Restore.Read(key,"");
 
				Sensor s = new Sensor(i,ip,mac,name,desc);

				// Handlers are attached before Connect so data arriving during connection is not
				// lost.
				s.OnMeasureData += new MeasureDataHandler(s_OnMeasureData);
				s.OnDetectData += new DetectDataHandler(s_OnDetectData);

				s.Connect();

				SensorList.Add(s);
			}
		}

		//Pass event to next handler
		private void s_OnMeasureData(object sender, MeasureData md) 
		{
			NewMeasureData(md);
		}

		//Pass event to next handler
		private void s_OnDetectData(object sender, DetectData dd) 
		{
			NewDetectData(dd);
		}

		//Outgoing Data Handler
		public event MeasureDataHandler OnMeasureData;
		protected virtual void NewMeasureData(MeasureData d)
		{
			if (null != OnMeasureData) OnMeasureData(this, d);
		}

		//Outgoing Detect Handler
		public event DetectDataHandler OnDetectData;
		protected virtual void NewDetectData(DetectData d)
		{
			if (null != OnDetectData) OnDetectData(this, d);
		}

		//Returns the number of units we are currently connected to
		public int GetCount()
		{
			return SensorList.Count;
		}

		//Returns the sensor's name, if valid.
		public string GetName(int index)
		{
			// Throws ArgumentOutOfRangeException when the index is outside 0..GetCount()-1.
			return SensorList[index].name;
		}

		//Returns the sensor's description, if valid.
		public string GetDesc(int index)
		{
			return SensorList[index].desc;
		}

		//Returns the sensor's MAC
		public string GetAddress(int index)
		{
			return SensorList[index].mac;
		}


		//Calls disconnect on each item
		public void Shutdown()
		{
			foreach(Sensor s in SensorList)
			{
				s.Disconnect();
			}
		}

		//Makes sure that all of the sensors are active
		public void SensorCheck()
		{
			foreach(Sensor s in SensorList)
			{
				// A sensor with no new data since the last check is reconnected by a full
				// disconnect and connect cycle.
				if(s.HasDataUpdated() == false)
				{
					s.Disconnect();
					s.Connect();
				}
			}
		}

	} //end class
} //end namespace
