/*
 * A friend row whose checkbox adds or removes this friend's ID and name in the shared GameSetting
 * lists. ShowInfo should set ID and Name before the toggle is used.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendsInfo : MonoBehaviour
{
	public string picUrl;
	public string ID = "";
	public string Name;
	public Toggle Checkbox;
	public Image ImgAvata;
	public Text txtName;

	void Start()
	{
		Checkbox.onValueChanged.AddListener((bool on) => {
			ChangeListAsk(on);
		});
	}

	/// <summary>
	/// The ID check keeps duplicates out. The name is added and removed together with the ID, but
	/// it is matched by value.
	/// </summary>
	void ChangeListAsk(bool check)
	{
		if (check)
		{
			if(!GameSetting.LstIDFriends.Contains(ID))
			{
				GameSetting.LstIDFriends.Add(ID);
				GameSetting.LstNameFriends.Add(Name);
			}
		}
		else
		{
			if (GameSetting.LstIDFriends.Contains(ID))
			{
				GameSetting.LstIDFriends.Remove(ID);
				GameSetting.LstNameFriends.Remove(Name);
			}
		}
	}

	public void ShowInfo(string name, string id)
	{
		ID = id;
		Name = name;
		txtName.text = name;
	}	
}
