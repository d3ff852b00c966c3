namespace WatchHound
{
	using System;


	//Delegate type used to hold a method or list of methods that contain a customized signature and return tpye to reference
	public delegate void DataHandler(Object sender, Data dd);
	/// <summary>
	/// Detect and measure events carry typed payloads; SensorCommand re-raises them with itself as
	/// sender.
	/// </summary>
	public delegate void DetectDataHandler(Object sender, DetectData dd);
	public delegate void MeasureDataHandler(Object sender, MeasureData md);

}
