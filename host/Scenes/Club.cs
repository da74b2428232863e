// The players' club panel of Login.cs: LoginPanel instantiates its prefab when the scene starts;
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
		GameObject icon = Builder.Obj("ClubStatus", t);
		icon.AddComponent<MeshRenderer>();
		Builder.Button("ClubSignIn", t, login, "PostLogin");
		Builder.Button("ClubPostStats", t, login, "PostStatsUpdate");
		Builder.Button("ClubSlide", t, slide, "CollapseExpandLoginPanel");
		Builder.Set(slide, new { LoginPanel = prefab });
		Builder.Set(login, new
		{
			LabelMessage = Builder.Text("ClubMessage", t), TextFieldUserName = Builder.Add<UITextField>("ClubName", t), TextFieldPassword = Builder.Add<UITextField>("ClubPassword", t),
			LabelUsername = Builder.Text("ClubNameLabel", t, "Name").gameObject, LabelPassword = Builder.Text("ClubPasswordLabel", t, "Password").gameObject,
			LoggedInStatusIcon = icon, StatusMaterialLoggedIn = new Material { name = "LoggedIn" }, StatusMaterialNotLoggedIn = new Material { name = "NotLoggedIn" },
			ObjLoginPanelExpandCollapse = slide, LabelTodaysPoints = Builder.Text("ClubTodaysPoints", t, "Today's points").gameObject,
			LabelCurrentPoints = Builder.Text("ClubCurrentPoints", t, "Current points").gameObject
		});
		return Builder.Set(Builder.Add<LoginPanel>("ClubLogin"), new { _loginPanelPrefab = prefab });
	}
}
