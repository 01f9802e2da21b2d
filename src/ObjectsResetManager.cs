/*
 * Saves the Transform references from the public arrays into private copy arrays in three
 * staggered chunks: the book stacks at Start, the desktops, toys and black vase after 2 s, and the
 * meat and TV after 4 s. The public replace methods write those saved references back, or
 * re-enable, re-spawn or re-skin objects. Each replace method assumes the chunk for its group has
 * already run; if called earlier, it copies back entries that are still empty.
 */
using UnityEngine;

public class ObjectsResetManager : SingletonForScripts<ObjectsResetManager>  {

	private Transform[] bookStack1Copy;
	private Transform[] bookStack2Copy;
	private Transform[] bookStack3Copy;
	private Transform[] desktop1Copy;
	private Transform[] desktop2Copy;
	private Transform[] toysCopy;
	private Transform[] blackVaseCopy;
	private Transform[] meatCopy;
	private Transform[] tvCopy;

	public Transform[] bookStack1;
	public Transform[] bookStack2;
	public Transform[] bookStack3;
	public Transform[] desktop1;
	public Transform[] desktop2;
	public Transform[] toys;
	public Transform[] vase;
	public Transform[] blackVase;
	public Transform[] meat;
	public Transform[] tv;

	void Start(){
		// The copy arrays are sized here, before saveChunk1 runs, because the index loops in the
		// save methods write into them by position.
		bookStack1Copy = new Transform[bookStack1.Length];

		bookStack2Copy = new Transform[bookStack2.Length];

		bookStack3Copy = new Transform[bookStack3.Length];

		desktop1Copy = new Transform[desktop1.Length];

		desktop2Copy = new Transform[desktop2.Length];

		toysCopy = new Transform[toys.Length];

		blackVaseCopy = new Transform[blackVase.Length];

		meatCopy = new Transform[meat.Length];

		tvCopy = new Transform[tv.Length];

		saveObjectsSettings();
	}

	void saveObjectsSettings(){
		saveChunk1();
		// Invoke finds the method by its string name, so these strings must match saveChunk2 and
		// saveChunk3 exactly.
		Invoke("saveChunk2",2f);
		Invoke("saveChunk3",4f);
	}

	void saveChunk1(){
		for (int i = 0; i < bookStack1.Length; i++) {
			bookStack1Copy[i] = bookStack1[i];
		}
		for (int i = 0; i < bookStack2.Length; i++) {
			bookStack2Copy[i] = bookStack2[i];
		}
		for (int i = 0; i < bookStack3.Length; i++) {
			bookStack3Copy[i] = bookStack3[i];
		}
	}

	void saveChunk2(){
		for (int i = 0; i < desktop1.Length; i++) {
			desktop1Copy[i] = desktop1[i];
		}
		for (int i = 0; i < desktop2.Length; i++) {
			desktop2Copy[i] = desktop2[i];
		}
		for (int i = 0; i < toys.Length; i++) {
			toysCopy[i] = toys[i];
		}
		blackVaseCopy = (Transform[])blackVase.Clone();

	}

	void saveChunk3(){
		for (int i = 0; i < meat.Length; i++) {
			meatCopy[i] = meat[i];
		}
		tvCopy = (Transform[]) tv.Clone ();

	}

	public void replaceBookStacks(){
		for(int i = 0; i < bookStack1.Length; i++){
			bookStack1[i] = bookStack1Copy[i];
		}
		for(int i = 0; i < bookStack2.Length; i++){
			bookStack2[i] = bookStack2Copy[i];
		}
		for(int i = 0; i < bookStack3.Length; i++){
			bookStack3[i] = bookStack3Copy[i];
		}
	}

	public void replaceDesktopPCs(){
		for(int i = 0; i < desktop1.Length; i++){
			desktop1[i] = desktop1Copy[i];
		}
		for(int i = 0; i < desktop2.Length; i++){
			desktop2[i] = desktop2Copy[i];
		}
	}

	public void replaceToys(){
		for(int i = 0; i < toys.Length; i++){
			toys[i] = toysCopy[i];
		}
	}

	public void replaceVase(){
		for(int i = 0; i < vase.Length; i++){
			// Uses no copy array; it turns rendering, collision and physics back on for each vase,
			// so each vase needs a MeshRenderer, MeshCollider and Rigidbody.
			vase[i].GetComponent<MeshRenderer>().enabled = true;
			vase[i].GetComponent<MeshCollider>().enabled = true;
			vase[i].GetComponent<Rigidbody>().isKinematic = false;
		}

	}

	public void replaceBlackVase(){
		// Spawns only when no object named "21" or "21(Clone)" exists; Instantiate appends
		// "(Clone)" to names, so an earlier spawn blocks another.
		if(GameObject.Find("21")==null  && GameObject.Find("21(Clone)")==null ){
			for(int i = 0; i < blackVase.Length; i++){
				Instantiate(blackVase[i], blackVase[i].position, blackVase[i].rotation);
			}
		}
	}

	public void replaceMeat(){
		for(int i = 0; i < meat.Length; i++){

			// Unparents the current meat Transform before its slot is replaced by the saved
			// reference.
			meat[i].parent = null;
			meat[i] = meatCopy[i];
		}

	}

	public void replaceTv(){

		for(int i = 0; i < tv.Length; i++){
			// Loads the asset from a Resources folder path on every iteration and casts it to
			// Material.
			tv[i].GetComponent<MeshRenderer>().material = (Material) Resources.Load("Materials/TVOn");
			tv[i] = tvCopy[i];
		}

	}

}
