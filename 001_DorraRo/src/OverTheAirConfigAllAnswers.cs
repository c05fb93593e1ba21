namespace DorraRo
{
	/// <summary>
	/// OverTheAirConfig Event Data Paylaod
	/// </summary>
	public class OverTheAirConfigAllAnswers : StateBase
	{
		/// <summary>
		/// Holds the collected answers; m_nNumber is kept on its own and is not tied to the array
		/// length.
		/// </summary>
		public OverTheAirConfigAnswer[] _allAnswers;
		public int m_nNumber;

	}
}
