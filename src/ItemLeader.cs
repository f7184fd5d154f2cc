using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One leaderboard row: name, score, rank and an optional picture.
/// </summary>
public class ItemLeader : MonoBehaviour
{
	[HideInInspector]
	public string fId;
	[HideInInspector]
	public string picUrl;
	public Text txtName;
	public Text txtScore;
	public Text txtRank;
	public Image imgPic;
	/// <summary>
	/// This method will update this item
	/// </summary>
	public void AssignValues(string txtName, string txtScore, string rank, Sprite avata)
	{
		this.txtName.text = txtName;
		this.txtScore.text = txtScore;
		this.txtRank.text = rank;
		// The picture is optional. Rows without an image only get their texts set.
		if (imgPic != null)
		{
			imgPic.sprite = avata;
		}
	}
	/// <summary>
	/// Set object state.
	/// </summary>
	/// <param name="state">True will active object else deactive</param>
	public void SetObjectState(bool state)
	{
		gameObject.SetActive(state);
	}
}
