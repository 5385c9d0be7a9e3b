using UnityEngine;

/// <summary>
/// OnGUI texture drawing for UICtrl. Positions are screen fractions; the two ints divide the
/// screen size to give the anchor the position is added to ((0,0) with 2,2 is the centre). The
/// texture is drawn at its own size times scale, centred on the point and rotated around it.
/// </summary>
public class UIDrawBase : MonoBehaviour
{
	private float m_ScreenW;
	private float m_ScreenH;

	// 毎フレーム画面サイズを取り直す
	public void Prop()
	{
		m_ScreenW = Screen.width;
		m_ScreenH = Screen.height;
	}

	public void DrawTextureTRS(Texture tex, Vector2 scale, float rot, Vector2 pos, int div_x, int div_y, float alpha)
	{
		Vector2 center = new Vector2(m_ScreenW / div_x + pos.x * m_ScreenW, m_ScreenH / div_y + pos.y * m_ScreenH);
		DrawTexture(tex, center, rot, scale, alpha);
	}

	public void DrawTextureTRS(Texture tex, Vector2 pos, int div_x, int div_y, float alpha)
	{
		DrawTextureTRS(tex, new Vector2(1.0f, 1.0f), 0.0f, pos, div_x, div_y, alpha);
	}

	public void DrawTextureTRS_Vec2(Texture tex, Vector2 scale, float rot, Vector2 pos, float alpha)
	{
		Vector2 center = new Vector2(pos.x * m_ScreenW, pos.y * m_ScreenH);
		DrawTexture(tex, center, rot, scale, alpha);
	}

	private void DrawTexture(Texture tex, Vector2 center, float rot, Vector2 scale, float alpha)
	{
		Color bef_color = GUI.color;
		GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
		GUIUtility.RotateAroundPivot(rot, center);
		GUIUtility.ScaleAroundPivot(scale, center);
		GUI.DrawTexture(new Rect(center.x - tex.width * 0.5f, center.y - tex.height * 0.5f, tex.width, tex.height), tex);
		// 逆順に戻す
		GUIUtility.ScaleAroundPivot(new Vector2(1.0f / scale.x, 1.0f / scale.y), center);
		GUIUtility.RotateAroundPivot(-rot, center);
		GUI.color = bef_color;
	}
}
