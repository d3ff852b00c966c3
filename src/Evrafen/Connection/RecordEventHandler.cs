namespace Evrafen.Connection
{
	using System;

	//Delegate type used to hold a method or list of methods that contain a customized signature and return tpye to reference
	public delegate void RecordEventHandler(Object sender, RecordEventArgs e);
}
