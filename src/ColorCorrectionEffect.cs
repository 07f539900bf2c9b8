/*
 * Passes each rendered camera frame through the inherited material after handing it textureRamp as
 * the ramp texture.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase {

	public Texture textureRamp;

	void OnRenderImage (RenderTexture source, RenderTexture destination) {			
		material.SetTexture ("_RampTex", textureRamp);
		Graphics.Blit (source, destination, material);
	}
}
