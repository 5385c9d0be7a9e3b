// Stands in for the Unbiased Time plugin (cheat-proof clock): here the time is the machine's clock.
using System;

public class UnbiasedTime
{
	public static UnbiasedTime Instance { get; } = new UnbiasedTime ();

	public DateTime Now ()
	{
		return DateTime.Now;
	}
}
