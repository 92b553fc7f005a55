/*
 * The bullying children group. The five child Animators are cached in static fields so the static
 * TeacherTalkToKids can reach them. When Edu enters while no teacher has come, ChildrenFear blocks
 * input and pushes him left until his x falls below -30. It then sets HaveEduScared, which lets
 * the teacher be selected. TeacherTalkToKids later rearranges the children once the teacher is
 * sent.
 */
using UnityEngine;
using System.Collections;

public class C31_Children : MonoBehaviour
{
	public static bool IsTeacher;
	public static bool HaveEduScared;
	public static bool isPlayerInArea;

	public Transform CurrentPlayer;
	public GameObject Message01;
	public GameObject Message02;
	public GameObject Message03;
	public GameObject Message04;
	private static Animator bioTeacher;
	private static Animator bonnet;
	private static Animator freak;
	private static Animator godChild;
	private static Animator littleBoy;

	void OnEnable()
	{
		// Child order is fixed: indices 0 to 4 must hold the bioTeacher, bonnet, freak, godChild
		// and littleBoy Animators, in that order.
		bioTeacher = transform.GetChild(0).GetComponent<Animator>();
		bonnet = transform.GetChild(1).GetComponent<Animator>();
		freak = transform.GetChild(2).GetComponent<Animator>();
		godChild = transform.GetChild(3).GetComponent<Animator>();
		littleBoy = transform.GetChild(4).GetComponent<Animator>();
	}

	void Start()
	{
		// These statics persist across scene loads, so each Start resets them.
		IsTeacher = false;
		HaveEduScared = false;
		isPlayerInArea = false;
		bioTeacher.SetBool("isAngry", false);
		bonnet.SetBool("isBulling", true);
		freak.SetBool("isCrying", true);
		godChild.SetBool("isBulling", true);
		littleBoy.SetBool("isBulling", true);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Once IsTeacher is true, entering no longer starts the fear routine.
		if (other.transform.name == "EDU" && !IsTeacher)
		{
			isPlayerInArea = true;
			StartCoroutine(ChildrenFear());
		}
	}

	public IEnumerator ChildrenFear()
	{
		// Each pass sets MovePlayer.Left while x is at least -30. For example, x = -29.9 keeps
		// pushing, while x = -30.1 clears isPlayerInArea and the loop ends after that pass.
		while (isPlayerInArea)
		{
			MovePlayer.Block = true;

			Message01.SetActive(true);
			Message02.SetActive(true);
			Message03.SetActive(true);
			Message04.SetActive(true);

			// A negative x scale mirrors these two children.
			godChild.gameObject.transform.localScale = new Vector3(-0.6f, 0.6f, 1f);
			littleBoy.gameObject.transform.localScale = new Vector3(-0.6f, 0.6f, 1f);

			if (CurrentPlayer.position.x >= -30f)
			{
				MovePlayer.Left = true;
			}
			else
			{
				isPlayerInArea = false;
			}

			// WaitForSeconds(0.01f) still waits at least one frame, so this loop runs about once
			// per frame.
			yield return new WaitForSeconds(0.01f);
		}

		godChild.gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
		littleBoy.gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 1f);

		Message01.SetActive(false);
		Message02.SetActive(false);
		Message03.SetActive(false);
		Message04.SetActive(false);

		// Set only here, after Edu has been pushed past -30; this unlocks the teacher and blocks
		// nothing else.
		HaveEduScared = true;

		// Stop comes before the unblock, so the forced left movement ends before control returns.
		MovePlayer.Stop();
		MovePlayer.Block = false;
	}

	public static void TeacherTalkToKids()
	{
		// Visible only when IsTeacher is true, which the teacher sets just before calling.
		bioTeacher.gameObject.SetActive(IsTeacher);
		bioTeacher.SetBool("isAngry", true);

		freak.SetBool("isCrying", false);
		freak.SetBool("isWaiting", true);
		// Translate is relative, so each call moves these children again; a second call would
		// shift them twice.
		freak.transform.Translate(-5.81f, 0f, 0f);
		freak.transform.localScale = new Vector3(0.6f, 0.6f, 1f);

		bonnet.SetBool("isBulling", false);
		bonnet.SetBool("isCrying", true);
		bonnet.transform.Translate(-2f, 0f, 0f);

		godChild.SetBool("isBulling", false);
		godChild.SetBool("isCrying", true);
		godChild.transform.localScale = new Vector3(-0.6f, 0.6f, 1f);

		littleBoy.SetBool("isBulling", false);
		littleBoy.SetBool("isCrying", true);
		littleBoy.transform.localScale = new Vector3(-0.6f, 0.6f, 1f);
	}
}
