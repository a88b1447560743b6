using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public TextMesh goldText;
	public TextMesh cashText;

	/// <summary>
	/// Shows the current gold and cash (silver) totals on their labels.
	/// </summary>
	public void reloadCash()
	{
		goldText.text = ServerPreference.GetGold().ToString();
		cashText.text = ServerPreference.GetCash().ToString();
	}
}
