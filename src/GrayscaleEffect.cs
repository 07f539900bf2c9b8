/*
 * Runs each camera frame through the inherited material, after giving that material a ramp texture
 * and a ramp offset.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Grayscale")]
public class GrayscaleEffect : ImageEffectBase {
	
	public Texture textureRamp;
	public float rampOffset;

	void OnRenderImage (RenderTexture source, RenderTexture destination) {	
		material.SetTexture ("_RampTex", textureRamp);
		material.SetFloat ("_RampOffset", rampOffset);
		Graphics.Blit (source, destination, material);
	}
}
