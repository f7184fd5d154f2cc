using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class holds all information about Top Score User.
/// </summary>
public class FriendsItem: MonoBehaviour
{
	[HideInInspector]
	public string fId;
	[HideInInspector]
	public string picUrl;
	public string IDfb = "";

	public Text txtName;
	public Text txtScore;
	public Text txtRank;
	public Image imgPic;
	public Toggle _checkSeclect;

	

	void Start()
	{
		
	}
	/// <summary>
	/// This method will update this item
	/// </summary>
	public void AssignValues(string txtName , string txtScore, string id)
	{
		// Writes only the name and score. The rank and picture keep their current values.
		this.txtName.text = txtName;
		this.txtScore.text = txtScore;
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
