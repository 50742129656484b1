// Stand-in for the iTween animation library: ShakePosition moves the object at random within the
// amount on each axis for the given seconds of scaled time, then puts it back.
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 amount, rest;
	float left;

	public static void ShakePosition(GameObject target, Vector3 amount, float time) {
		iTween t = target.AddComponent<iTween>();
		t.amount = amount;
		t.left = time;
		t.rest = target.transform.position;
	}

	void Update() {
		left -= Time.deltaTime;
		transform.position = left <= 0 ? rest : rest + new Vector3(amount.x * Random.Range(-1f, 1f), amount.y * Random.Range(-1f, 1f), amount.z * Random.Range(-1f, 1f));
		if (left <= 0) Destroy(this);
	}
}
