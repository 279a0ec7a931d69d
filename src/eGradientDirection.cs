/*
 * Declares twelve internal gradient directions backed by ushort, numbered 0 to 11 with no gaps.
 */
using System.Windows.Forms;


internal enum eGradientDirection: ushort
{
	asdGradientLeftDown = 0,
	asdGradientRightUp = 1,
	asdGradientRightDown = 2,
	asdGradientLeftUp = 3,
	asdGradientLeftRight = 4,
	asdGradientLeftDownST = 5,
	asdGradientRightLeft = 6,
	asdGradientRightDownST = 7,
	asdGradientLeftUpST = 8,
	asdGradientRightLow = 9,
	asdGradientRightUpST = 10,
	asdGradientLeftLow = 11
}
