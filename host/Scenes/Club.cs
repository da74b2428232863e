// The players' club panel of Login.cs (issue 4): LoginPanel instantiates its prefab when the scene starts;
// the panel signs in through the club service, posts points, and LoginPanelExpandCollapse slides it aside.
using UnityEngine;

public static class Club
{
	/// <summary>"ClubLogin" (LoginPanel) and its prefab "ClubPanel": ClubName and ClubPassword fields, ClubSignIn,
	/// ClubPostStats and ClubSlide buttons, the ClubMessage label, the status icon and the points labels.</summary>
	public static LoginPanel Panel()
	{
		GameObject prefab = Std.Prefab("ClubPanel", typeof(Login), typeof(LoginPanelExpandCollapse));
		Transform t = prefab.transform;
		Login login = prefab.GetComponent<Login>();
		LoginPanelExpandCollapse slide = prefab.GetComponent<LoginPanelExpandCollapse>();
		GameObject icon = B.Obj("ClubStatus", t);
		icon.AddComponent<MeshRenderer>();
		B.Button("ClubSignIn", t, login, "PostLogin");
		B.Button("ClubPostStats", t, login, "PostStatsUpdate");
		B.Button("ClubSlide", t, slide, "CollapseExpandLoginPanel");
		B.Set(slide, new { LoginPanel = prefab });
		B.Set(login, new
		{
			LabelMessage = B.Text("ClubMessage", t), TextFieldUserName = B.Add<UITextField>("ClubName", t), TextFieldPassword = B.Add<UITextField>("ClubPassword", t),
			LabelUsername = B.Text("ClubNameLabel", t, "Name").gameObject, LabelPassword = B.Text("ClubPasswordLabel", t, "Password").gameObject,
			LoggedInStatusIcon = icon, StatusMaterialLoggedIn = new Material { name = "LoggedIn" }, StatusMaterialNotLoggedIn = new Material { name = "NotLoggedIn" },
			ObjLoginPanelExpandCollapse = slide, LabelTodaysPoints = B.Text("ClubTodaysPoints", t, "Today's points").gameObject,
			LabelCurrentPoints = B.Text("ClubCurrentPoints", t, "Current points").gameObject
		});
		return B.Set(B.Add<LoginPanel>("ClubLogin"), new { _loginPanelPrefab = prefab });
	}
}
