using UnityEngine;

namespace Dropple {
	/// <summary>
	/// Ball or character positions.
	/// </summary>
	public enum BALL_POSITION {

		LEFT,
		MIDDLE,
		RIGHT
	}

	/// <summary>
	/// Available game modes in Dropple.
	/// </summary>
	public enum DroppleGameMode {

		CLASSIC,
		REVERSE,
		FLAT,
		ONE_CHANCE,
		VANISH,
		SLASH,
		FLIP,
		SPIKE,
		MULTIPLE,
		WAVE,
		SPIN,
		COLOR,
		RANDOM
	}

	/// <summary>
	/// Game mode manager enum for all available modes in dropple.
	/// </summary>
	public enum GameMode {
		
		CLASSIC,
		REVERSE,
		FLAT,
		/// <summary>
		/// Explicit values keep each member equal to its DroppleGameMode counterpart: VANISH is 4
		/// in both, because 3 there is ONE_CHANCE.
		/// </summary>
		VANISH=4,
		SLASH,
		FLIP,
		SPIKE,
		WAVE=9,
		RANDOM=12

	}

	/// <summary>
	/// Target score for all game modes in Dropple.
	/// </summary>
	public enum TargetScore
    {
        /// <summary>
        /// Each value equals the score it names, so (int)S_50 is 50.
        /// </summary>
        S_10=10,
        S_20=20,
        S_30=30,
        S_40=40,
        S_50=50,
        S_60=60,
        S_70=70,
        S_80=80,
        S_90=90,
        S_100=100,
        S_110=110,
		S_120=120
    }

}
