using System;

namespace Tosmana
{
	/// <summary>
	/// used for serialization
	/// an algorithm usually can be saved at any time to the hard disk
	/// </summary>
	[Serializable]
	public class IAlgorithmDataContainer
	{
		/// <summary>
		/// Marked serializable, so every field type stored here must itself be serializable for the
		/// container to be written to disk.
		/// </summary>
		public MultiValueFile dd;
		public int[] sV;
		public int el;
		public bool isMultiOutcome;
		public int[] multiV;

		public int cMode;

		public IAlgorithmDataContainer()
		{

		}
	}
}
