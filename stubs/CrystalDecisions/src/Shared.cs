// Stand-in for Crystal Reports: the shared types its engine calls take.
namespace CrystalDecisions.Shared
{
	public class ReportPageRequestContext
	{
	}

	public enum PaperOrientation
	{
		DefaultPaperOrientation = 0,
		Landscape = 2
	}
}
