/*
 * Scales the bar's x axis to show where value lies between min and max, clamped to 0..1. It can
 * animate with iTween toward a given value over two seconds, or parse valueText and set the scale
 * at once, plain or inverted.
 */
using UnityEngine;

public class FillerBar : MonoBehaviour {
	public float min;
	public float max;
	public float value;
	public TextMesh valueText;
	// Use this for initialization
	void Start () {

	}

    public void updateBar( float pValue ) {
        value = pValue;
        var range = max - min;
        // Equal min and max would divide by zero, so the bar is left as it is.
        if(range == 0) return;
        // For example, min 0, max 200 and value 50 give x = 0.25.
        var x = (value - min) / range;        
        if (x > 1f) x = 1f;
        if (x <= 0f) x = 0f;
        iTween.ScaleTo( gameObject , new Vector3( x, transform.localScale.y, transform.localScale.z ), 2);
    }

	public void updateBar(){
		// Removing the percent sign lets text like "75%" parse as 75.
		value = float.Parse (valueText.text.Replace ("%", string.Empty));
		var range = max - min;
		if(range == 0) return;
		var x = (value - min) / range;        
		if (x > 1f) x = 1f;
		if (x <= 0f) x = 0f;
		transform.localScale = new Vector3( x, transform.localScale.y, transform.localScale.z );
	}

	public void updateBar(bool inverse){
		value = float.Parse (valueText.text.Replace ("%", string.Empty));
		var range = max - min;
		if(range == 0) return;
		var x = (value - min) / range;        
		if (x > 1f) x = 1f;
		if (x <= 0f) x = 0f;
		// Inverted fill, so a normalized 0.25 gives an x scale of 0.75.
		transform.localScale = new Vector3( 1f-x, transform.localScale.y, transform.localScale.z );
	}
}
