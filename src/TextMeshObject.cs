/*
 * Wraps the tk2dTextMesh on the same object and fetches it lazily, exposing its text, committed on
 * every set, and its colour.
 */
using UnityEngine;
using tk2dRuntime;

public class TextMeshObject : MonoBehaviour {
	//===================================================================
	// tk2dTextMesh 使いやすくするクラス
	//===================================================================

	protected tk2dTextMesh baseObject = null;

	public tk2dTextMesh textMesh {
		get {
			// tk2dTextMesh を取得するプロパティ
			if ( null == baseObject ) {
				// Cached on first access, so the properties work even before this component's
				// Start.
				baseObject = GetComponent<tk2dTextMesh> ();
			}
			return baseObject;
		}
	}

	public string text {
		get {
			return this.textMesh.text;
		}
		set {
			// Concatenating string.Empty turns a null value into an empty string; Commit then
			// applies the change to the mesh.
			this.textMesh.text = value + string.Empty;
			this.textMesh.Commit ();
		}
	}

	public Color Color {
		get {
			// 文字色のgetter/setter
			return textMesh.color;
		}
		set {
			textMesh.color = value;
		}
	}

}
