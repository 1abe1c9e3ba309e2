/*
 * Seven choices numbered 0 to 6; LAST, valued 7, equals their count.
 */
namespace FentaTro.PAT80X.Common.RPE
{
	public enum InomAndMethod
	{
		I_200mA = 0,
		I_10A_2p = 1,
		I_10A_3p = 2,
		I_10A_4p = 3,
		I_25A_2p = 4,
		I_25A_3p = 5,
		I_25A_4p = 6,
		LAST = 7
	}
}
