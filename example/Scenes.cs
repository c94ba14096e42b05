// The app's scenes, built in code as the engine would load them: level 0 the loading scene, level 1
// the menus (UI layer 8, seen by an orthographic camera at x = 10000 whose units are pixels), level 2
// the body model with its points, the camera rig and the meridian flows. Two points a meridian.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds levels 0 to 2 in code. Menus must run before Model, because Model reads contents,
/// closeButton, quitPopup and flowButtons, which Menus sets; without Menus, flowButtons[i] is still
/// null when Model sets its tween targets.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index i ties together the i-th list tab, right-menu button, flow button and model row.
	/// flowButtons and both fourteen-step loops assume exactly these fourteen entries.
	/// </summary>
	public static string[] Meridians = { "LU", "LI", "ST", "SP", "HT", "SI", "BL", "KI", "PC", "TE", "GB", "LR", "GV", "CV" };
	/// <summary>The method that an NGUI button is wired to, beside its own OnClick.</summary>
	public static Dictionary<GameObject, string> wired = new Dictionary<GameObject, string>();
	/// <summary>
	/// Set by Menus and read by Model, so they hold the objects of the most recent Menus build.
	/// </summary>
	static GameObject contents, closeButton, quitPopup;
	static KyungRackActive[] flowButtons = new KyungRackActive[14];

	/// <summary>
	/// The position is local to the parent. The child takes the parent's layer at creation, so a
	/// parent's layer must be set before its children are made, as Menus does for the UI root. A
	/// null tag keeps the default tag.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent) { g.transform.parent = parent.transform; g.layer = parent.layer; }
		g.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) g.tag = tag;
		return g;
	}

	/// <summary>
	/// The collider gives a pick ray something to hit; radius 25 is in the UI's pixel units. When a
	/// sprite is named, it goes on a child called Background.
	/// </summary>
	static GameObject Button(string name, GameObject parent, float x, float y, string sprite = null, string tag = null)
	{
		GameObject g = Make(name, parent, x, y, 0, tag);
		g.AddComponent<Collider>().radius = 25;
		if (sprite != null) Make("Background", g).AddComponent<UISprite>().spriteName = sprite;
		return g;
	}

	/// <summary>
	/// Height of meridian row i on the model: Row(0) = 0.7 and Row(13) = 0.7 - 13 × 0.045 = 0.115.
	/// The same value places the points, the flow-line nodes and the flow button's PosY, so all
	/// three line up.
	/// </summary>
	static float Row(int i) { return 0.7f - i * 0.045f; }

	/// <summary>
	/// Every object built here gets a LoadingScene except the two orbit children, which are
	/// assigned to MouseOrbit as its OrbitObj and CameraOrbit.
	/// </summary>
	public static void Loading()
	{
		GameObject orbit = Make("DefaultOrbit"), model = Make("Model");
		orbit.AddComponent<LoadingScene>();
		model.AddComponent<LoadingScene>();
		MouseOrbit mouseOrbit = orbit.AddComponent<MouseOrbit>();
		mouseOrbit.target = model.transform;
		mouseOrbit.OrbitObj = Make("DefaultOrbitObj", orbit).transform;
		mouseOrbit.CameraOrbit = Make("DefaultCameraOrbit", orbit).transform;
		Make("Background").AddComponent<LoadingScene>();
		foreach (string name in new[] { "WidthLabel", "HeightLabel" })
		{
			GameObject label = Make(name);
			label.AddComponent<UILabel>();
			label.AddComponent<LoadingScene>();
		}
	}

	public static void Menus()
	{
		// Read at build time, so the layout follows the screen size set before the level loads.
		float w = Screen.width, h = Screen.height;
		// The UI root sits 10000 units along x, apart from the model. Its layer is set before any
		// child is made, so every UI child inherits layer 8.
		GameObject ui = Make("UI", null, 10000);
		ui.layer = 8;
		Camera uiCamera = Make("UICamera", ui, 0, 0, -100).AddComponent<Camera>();
		uiCamera.orthographic = true;
		// Half the screen height makes one world unit one pixel: at h = 1280 the camera spans 1280
		// units from top to bottom.
		uiCamera.orthographicSize = h / 2;
		uiCamera.depth = 1;
		GameObject listCamera = Make("ListCamera", ui, 10000, 0, -100);
		Camera list = listCamera.AddComponent<Camera>();
		list.orthographic = true;
		list.depth = 2;
		UIViewport viewport = listCamera.AddComponent<UIViewport>();
		viewport.sourceCamera = uiCamera;
		// The list viewport's corners; at 720 × 1280 they are top-left (-340, 490) and
		// bottom-right (-220, -490).
		viewport.topLeft = Make("ListTopLeft", ui, -w / 2 + 20, h / 2 - 150).transform;
		viewport.bottomRight = Make("ListBottomRight", ui, -w / 2 + 140, -h / 2 + 150).transform;

		contents = Make("ContentsPopup", ui, 0, -h / 2 + 150, 0, "Substance");
		contents.AddComponent<UISprite>();
		// Deactivated while the level is still building, so no OnDisable runs and the level load
		// does not wake it.
		contents.SetActive(false);
		closeButton = Button("CloseBtn", ui, w / 2 - 60, -h / 2 + 300);
		closeButton.AddComponent<CloseButton>().ContentPopup = contents;
		closeButton.SetActive(false);

		GameObject purchase = Make("PurchasePopup", ui);
		Make("notice", purchase, 0, 100).AddComponent<UILabel>();
		Make("infotext", purchase, 0, 50).AddComponent<UILabel>();
		string[] purchaseButtons = { "Yes_Button", "No_Button", "JamesLink", "JessiLink" };
		for (int i = 0; i < 4; i++)
		{
			GameObject b = Button(purchaseButtons[i], purchase, -150 + i * 100, -50);
			b.AddComponent<PurchaseConfirm>();
			// Only the two link buttons (i = 2 and 3) are wired. Each is wired to a method named
			// like the button, which a click sends after OnClick.
			if (i > 1) wired[b] = purchaseButtons[i];
		}
		purchase.SetActive(false);

		quitPopup = Make("QuitPopup", ui);
		Make("Label", quitPopup, 0, 50).AddComponent<UILabel>();
		Button("Yes_Button", quitPopup, -60, -50);
		Button("No_Button", quitPopup, 60, -50);
		// FindChild returns the first child with the name. The three names are unique under the
		// popup, and a missing one would throw here.
		foreach (Transform t in new[] { "Label", "Yes_Button", "No_Button" }.Select(quitPopup.transform.FindChild))
			t.gameObject.AddComponent<QuitButtonScript>();
		quitPopup.SetActive(false);

		// Parallel arrays: button i gets sprite i and is placed at x = -100, 0 or 100.
		string[] menu = { "TouchLock", "Home", "Language" }, menuSprites = { "lock_off", "home_off", "language_kor" };
		for (int i = 0; i < 3; i++)
		{
			MenuBtnControl m = Button(menu[i], ui, -100 + i * 100, h / 2 - 50, menuSprites[i]).AddComponent<MenuBtnControl>();
			m.ContentsPopup = contents;
			m.CloseButton = closeButton;
			m.Quittxt = quitPopup;
			m.PurchasePopup = purchase;
		}
		Button("back", ui, -60, h / 2 - 120).AddComponent<History>();
		Button("next", ui, 60, h / 2 - 120).AddComponent<History>();
		Button("ViewRack", ui, w / 2 - 150, h / 2 - 50).AddComponent<ViewRack>();

		GameObject right = Make("RightMenu", ui, w / 2 - 50);
		right.AddComponent<UISprite>().height = 1000;
		right.AddComponent<UIEventListener>();
		AutoResize resize = right.AddComponent<AutoResize>();
		resize.ContentPopup = contents.transform;
		resize.CloseButton = closeButton.transform;
		resize.X_480 = 200; resize.X_720 = 310; resize.X_1200 = 550;
		resize.Y_480 = -20; resize.Y_720 = -30; resize.Y_1200 = -40;

		// The clip region is h - 300 tall, which is 980 at h = 1280, the same span the right-menu
		// buttons are spread over.
		GameObject listPanel = Make("ListPanel", Make("ListAnchor", ui, -w / 2 + 80));
		listPanel.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 100, h - 300);
		listPanel.AddComponent<ScrollPanelSetPosition>();

		// Spacing of the fourteen right-menu buttons: at h = 1280, step = 70, so button 0 sits at
		// y = 440 and button 13 at 440 - 910 = -470.
		float step = (h - 300) / 14;
		for (int i = 0; i < 14; i++)
		{
			string code = Meridians[i];
			GameObject tab = Make("Tab_" + code, listPanel, 0, 0, 0, "KyungRackTab");
			GameObject drag = Make("DragPanel", tab, 0, 0, 0, "DragPanel");
			drag.AddComponent<UIScrollView>();
			drag.AddComponent<resetPosition>();
			GameObject grid = Make("Grid", drag);
			// Two spots per tab, at y = 40 and y = -20. Each spot records its number and its
			// meridian code.
			for (int n = 1; n <= 2; n++)
			{
				SpotNoClick spot = Button("Spot_" + code + "_" + n, grid, 0, 100 - n * 60, code + "_" + n + "_off_kor", "KyungHyulBtn").AddComponent<SpotNoClick>();
				spot._AcuNo = n;
				spot.SelectedSpot = code;
			}
			// Kept by index so that Model can give this button its tween.
			KyungRackActive flow = flowButtons[i] = Button("Eff_" + code, tab, 0, 200, "eff_" + code + "_off_kor", "KREffBtn").AddComponent<KyungRackActive>();
			flow.PosY = Row(i); flow.PoxZ = 2; flow.RotY = 180;
			// Tabs start inactive; each one is held by its button's BtnControl.
			tab.SetActive(false);

			// Names run from KyungRackBtn01 to KyungRackBtn14 through the "00" format.
			GameObject button = Button("KyungRackBtn" + (i + 1).ToString("00"), right, 0, h / 2 - 200 - i * step, code.ToLower() + "_off_kor", "KyungRackBtn");
			BtnControl control = button.AddComponent<BtnControl>();
			control.KyungHyul = tab;
			control.PurchasePopup = purchase;
			control.QuitPopup = quitPopup;
			button.AddComponent<TapBtnReset>();
			// A click on this button sends BtnClick after OnClick.
			wired[button] = "BtnClick";
		}
	}

	public static void Model()
	{
		// The marker and collider parents hold parallel, same-named points at the same positions.
		GameObject model = Make("model"), markers = Make("KyungHyulKyungRack", model), colliders = Make("Collider_KyungHyul", model);
		Make("Body", model, 0, 0.4f, 0, "Body").AddComponent<Collider>().radius = 0.1f;
		GameObject flows = Make("KyungRackEff");
		for (int i = 0; i < 14; i++)
		{
			string code = Meridians[i];
			bool midline = code == "GV" || code == "CV";
			// GV and CV lie on the midline, with one column of two points at x = 0. Every other
			// code has R_ and L_ points, four in all.
			foreach (string side in midline ? new[] { "" } : new[] { "R_", "L_" })
				for (int n = 1; n <= 2; n++)
				{
					// Example: LU (i = 0) gives R_LU_1 at (-0.08, 0.7) and R_LU_2 at (-0.14, 0.7),
					// with the L_ points mirrored at positive x. GV (i = 12) gives GV_1 at (0,
					// 0.16) and GV_2 at (0, 0.14).
					float x = midline ? 0 : (side == "R_" ? -1 : 1) * (0.08f + 0.06f * (n - 1)), y = Row(i) - (midline ? 0.02f * (n - 1) : 0);
					string name = side + code + "_" + n;
					// The texture is named after the point, and Show prints that name.
					Make(name, markers, x, y, 0.3f, code).AddComponent<Renderer>().material.mainTexture = new Texture { name = name };
					GameObject point = Make(name, colliders, x, y, 0.3f, code);
					point.AddComponent<Collider>().radius = 0.02f;
					KyungHyulPoint camera = point.AddComponent<KyungHyulPoint>();
					camera.posZ = 1.5f;
					camera.rotationY = 180;
				}
			GameObject line = Make("Line_" + code, flows);
			// Four line nodes named 0 to 3, at x = -0.12, -0.04, 0.04 and 0.12 along row i, at z =
			// 0.35 just beyond the points' 0.3.
			for (int k = 0; k < 4; k++) Make(k.ToString(), line, -0.12f + 0.08f * k, Row(i), 0.35f);
			GameObject tween = Make("Tween_" + code, flows, 0, 0, 0, "Tween_" + code);
			// The trail starts switched off.
			tween.AddComponent<TrailRenderer>().enabled = false;
			TweenPath path = tween.AddComponent<TweenPath>();
			path.TrailLine = line.transform;
			path.speed = 0.5f;
			// Needs flowButtons from Menus; without that build this element is null and the line
			// throws.
			flowButtons[i].tweentargets = new[] { tween };
		}

		// Four nodes running from (0, 0.7) down to (-0.1, 0.1) at z = 0.4. RackPath is placed on
		// the first node.
		iTweenPath rackPath = Make("Path1_sute").AddComponent<iTweenPath>();
		rackPath.pathName = "Path1_sute";
		rackPath.nodes.AddRange(new[] { new Vector3(0, 0.7f, 0.4f), new Vector3(0.1f, 0.5f, 0.4f), new Vector3(0, 0.3f, 0.4f), new Vector3(-0.1f, 0.1f, 0.4f) });
		Make("RackPath", null, 0, 0.7f, 0.4f).AddComponent<RackPath>();

		GameObject rig = Make("CameraRig"), orbit = Make("CameraOrbit", rig);
		Camera main = Make("MainCamera", orbit, 0, 0, 0, "MainCamera").AddComponent<Camera>();
		main.fieldOfView = 20;
		TouchControl touch = rig.AddComponent<TouchControl>();
		touch.IABCheck = true;
		touch.model = model.transform;
		// CameraTarget, TwinkleLeft and TwinkleRight are made as roots, outside the rig.
		touch.CameraTarget = Make("CameraTarget").transform;
		touch.OrbitObj = Make("OrbitObj", rig).transform;
		touch.CameraOrbit = orbit.transform;
		touch.MaxZoom = 5;
		touch.ContentsPopup = contents;
		touch.CloseButton = closeButton;
		touch.QuitButton = quitPopup;
		touch.TwinkleLeft = Make("TwinkleLeft").transform;
		touch.TwinkleRight = Make("TwinkleRight").transform;
		// Each twinkle object gets a Renderer beside its Twinkle script.
		foreach (Transform t in new[] { touch.TwinkleLeft, touch.TwinkleRight })
		{
			t.gameObject.AddComponent<Renderer>();
			t.gameObject.AddComponent<Twinkle>();
		}
	}
}
