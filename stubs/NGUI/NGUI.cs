// Stand-in for NGUI, the UI asset of the menus: its controls hold their values, UIGrid lays out its children,
// and NGUITools.PlaySound prints the clip's name, as there is no sound device here.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour { public string text; }
public class UISlider : MonoBehaviour { public float sliderValue; }
public class UICheckbox : MonoBehaviour { public bool isChecked; }
public class UIPanel : MonoBehaviour { public float alpha = 1; }

/// <summary>
/// One row along x only; NGUI's UIGrid can also wrap rows.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth;

	// the children cellWidth apart along x
	public void Reposition()
	{
		for (int i = 0; i < transform.children.Count; i++)
		{
			Transform child = transform.children[i];
			child.localPosition = new Vector3(i * cellWidth, child.localPosition.y, child.localPosition.z);
		}
	}
}

public static class NGUITools
{
	public static void PlaySound(AudioClip clip)
	{
		if (clip != null) Console.WriteLine("PlaySound " + clip.name);
	}
}
