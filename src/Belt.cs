using UnityEngine;



public enum Belt
{
	/// <summary>
	/// Zero is __none, so an unset Belt field reads as __none.
	/// </summary>
	__none       =  0, // Parity

	Usual          =  1,  // 3+ default on some levels
	Ice          =  2,  // few
	Narrow       =  3,  // few
	PropellersEtc  =  4   // few
}
