public class PeakLevelRef
{
	public int peakLevel;
}
