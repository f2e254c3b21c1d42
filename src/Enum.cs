	/// <summary>
	/// Handler signature taking the raising object and a ReceivedEventArgs, returning nothing.
	/// </summary>
	public delegate void ReceivedDelegate(object sender, ReceivedEventArgs e);	
