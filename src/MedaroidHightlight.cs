/*
 * Gives the highlight the parent medaroid's sprite and position, then pulses its scale every
 * frame.
 */
using UnityEngine;

public class MedaroidHightlight : MonoBehaviour
{
	public SpriteRenderer highlightRenderer;

	private Vector3 originScale;

	private float amplitude = 0.15f;

	private void Start()
	{
		if (this.highlightRenderer == null)
		{
			this.highlightRenderer = base.GetComponent<SpriteRenderer>();
		}
		this.highlightRenderer.sprite = base.GetComponentInParent<MedaroidGameObject>().GetComponent<SpriteRenderer>().sprite;
		this.originScale = base.transform.localScale;
		base.transform.position = base.GetComponentInParent<MedaroidGameObject>().transform.position;
	}

	private void Update()
	{
		// Adds between 0 and 0.3 to each axis of the original scale, repeating about every 1.26
		// seconds (2π/5).
		base.transform.localScale = this.originScale + Vector3.one * (Mathf.Sin(Time.time * 5f) * this.amplitude + this.amplitude);
	}
}
