using UnityEngine;

public class discoverAIBehavior : MonoBehaviour
{
    public float hootDistance = 40;

	// Use this for initialization
	void Start ()
    {

	}

    void FixedUpdate()
    {
        if(this.transform.position.x < 1 && informationsave.MyinformationSave.isGameStart == true)
        {
            this.discoverAI();
        }
        
    }

    void discoverAI()
    {
        RaycastHit hit_l;
        RaycastHit hit_r;
        // NameToLayer returns a layer index, and shifting 1 by that index builds a mask that holds
        // only that layer.
        LayerMask mask = 1 << LayerMask.NameToLayer("npc");
        Vector3 endPosition_l;
        Vector3 endPosition_r;
        endPosition_l = this.transform.position + this.transform.TransformDirection(Vector3.left * 0.4f + Vector3.up * 0.5f) + this.transform.TransformDirection(Vector3.forward) * 160f;
        endPosition_r = this.transform.position + this.transform.TransformDirection(Vector3.right * 0.4f + Vector3.up * 0.5f) + this.transform.TransformDirection(Vector3.forward) * 160f;
        // The right line is cast only when the left one hits nothing, so at most one object is
        // handled per step.
        if (Physics.Linecast(this.transform.position + this.transform.TransformDirection(Vector3.left*0.4f + Vector3.up * 0.5f), endPosition_l,out hit_l,mask))
        {
            if (hit_l.collider.tag == "AI")
            {
				hit_l.collider.gameObject.GetComponent<AI_power>().light();
            }
            if(hit_l.distance <= hootDistance)
            {
                hit_l.collider.gameObject.GetComponent<AI_power>().hoot();
            }
        }
        else if (Physics.Linecast(this.transform.position + this.transform.TransformDirection(Vector3.right * 0.4f + Vector3.up * 0.5f), endPosition_r, out hit_r, mask))
        {
            if (hit_r.collider.tag == "AI")
            {
                hit_r.collider.gameObject.GetComponent<AI_power>().light();
            }
            if (hit_r.distance <= hootDistance)
            {
                hit_r.collider.gameObject.GetComponent<AI_power>().hoot();
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Vector3 end;
        Vector3 end_r;
        // The gizmos use the same start points but draw only 100 units, shorter than the 160-unit
        // casts.
        end = this.transform.position + this.transform.TransformDirection(Vector3.left * 0.4f + Vector3.up * 0.5f) + this.transform.TransformDirection(Vector3.forward) * 100f;
        end_r = this.transform.position + this.transform.TransformDirection(Vector3.right * 0.4f + Vector3.up * 0.5f) + this.transform.TransformDirection(Vector3.forward) * 100f;
        Gizmos.DrawLine(this.transform.position + this.transform.TransformDirection(Vector3.left * 0.4f + Vector3.up * 0.5f), end);
        Gizmos.DrawLine(this.transform.position + this.transform.TransformDirection(Vector3.right * 0.4f + Vector3.up * 0.5f), end_r);
    }
}
