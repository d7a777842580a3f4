/*
 * Flip-book animation: while run is set and shown, Update swaps to the next run_mesh every
 * 0.4/speed seconds, which is 4 seconds at the default 0.1, and then loops to frame 0.
 */
using UnityEngine;

public class sc_global_anim : MonoBehaviour {
	public float speed = 0.1f;
	public bool run;
	[SerializeField]
	private Mesh idle_mesh;
	[SerializeField]
	private Mesh[] run_mesh;
	[SerializeField]
	private MeshFilter mesh_filter;
	[SerializeField]
	private MeshRenderer mesh_renderer;
	private int run_frame = 0;
	private float timer = 0.0f;
	private bool hide = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(run&&!hide){
			timer+=Time.deltaTime;
			if(timer>0.4f/speed){
				timer = 0f;
				Run();
			}
		}
	}

	public void Run(){
		mesh_filter.mesh = run_mesh [run_frame];
		run_frame++;
		if(run_frame>=run_mesh.Length){run_frame = 0;}
	}

	public void Idle(){
		mesh_filter.mesh = idle_mesh;
		run = false;
	}

	/// <summary>
	/// The argument means visible, so hide stores its inverse and frame swapping stops while
	/// invisible.
	/// </summary>
	public void Hide(bool _hide){
		mesh_renderer.enabled = _hide;
		hide = !_hide;
	}
}
