/*
 * Partitioning optimization goals; None is 0, and Cost through Space take 1 to 4.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums
{
	public enum PartitioningOptimizerEnum
	{ 	
		None = 0,
		Cost,
		HighEfficiency,
		HighIntegration, 
		Space
	};
}
