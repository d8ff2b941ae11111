/*
 * A spirit whose fade is written into one named color property of its own material instance
 * instead of a sprite color.
 */
using UnityEngine;

public class BoidSFSpirit : Incarnation {

	private Material sfMaterial;
	public string tintPropertyName = "_Glow";

	protected override void Start () {
		SpiritWorld.Instance.RegisterSpirit(this);
		MeshRenderer mr = GetComponent<MeshRenderer>();
		sfMaterial = mr.material;
		base.Start();
	}


    // Overriding the properies !!!!!!!
	protected override void SetColor(float alpha)
    {
		// Alpha 0.5 gives (0.5, 0.5, 0.5, 0.5), so brightness and transparency change together.
		Color color = Color.Lerp(Color.black, Color.white, alpha);
		color.a = alpha;
		sfMaterial.SetColor(tintPropertyName, color);
	}

    protected override Color GetColor()
    {
        return sfMaterial.GetColor(tintPropertyName);
    }
}
