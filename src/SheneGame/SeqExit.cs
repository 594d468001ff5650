using UnityEngine;
using Library;

namespace SheneGame
{
	/// <summary>
	/// Named in Manager.SeqChange's table; nothing enters it.
	/// </summary>
	public class SeqExit : SequenceBase
	{
	}
}
