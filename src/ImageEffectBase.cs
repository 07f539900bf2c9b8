using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu("")] // Don't display this component in the AddComponent menu
public class ImageEffectBase : MonoBehaviour {

	public Shader shader;

	private Material m_Material;

	/// <summary>
	/// Subclasses overriding Start should call this so unsupported setups stay disabled.
	/// </summary>
	protected virtual void Start() {
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (shader == null || !shader.isSupported)
			enabled = false;
	}

	protected Material material {
		get {
			// Built from the shader on first use and kept out of the saved scene.
			if (m_Material == null) {
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}

	/// <summary>
	/// The material is destroyed on disable; the next access to material builds a new one.
	/// </summary>
	protected virtual void OnDisable() {
		if (m_Material) {
			DestroyImmediate(m_Material);
		}
	}
}
