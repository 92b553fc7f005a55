/*
 * Sets Animator bool parameters when enabled, one for the box colour and one for the bug's mood,
 * both chosen from fields set in the Inspector. The Animator is fetched in Awake, which Unity runs
 * before the first OnEnable.
 */
using UnityEngine;

public class C41_SceneHands : MonoBehaviour
{
	private void Awake()
	{
		this.animator = base.GetComponent<Animator>();
	}

	private void OnEnable()
	{
		// Colours other than blue, green or red set no colour flag.
		if (this.BoxColor != BoxType.QUANERIO_Blue)
		{
			if (this.BoxColor != BoxType.QUANERIO_Green)
			{
				if (this.BoxColor == BoxType.QUANERIO_Red)
				{
					this.animator.SetBool("IsRed", true);
				}
			}
			else
			{
				this.animator.SetBool("IsGreen", true);
			}
		}
		else
		{
			this.animator.SetBool("IsBlue", true);
		}
		// Bug types not listed here leave every mood flag untouched.
		switch (this.BugType)
		{
		case BugType.QUANERIO_ShyBug:
			this.animator.SetBool("IsShy", true);
			break;
		case BugType.QUANERIO_ScareBug:
			this.animator.SetBool("IsScared", true);
			break;
		case BugType.QUANERIO_HappyBug:
			this.animator.SetBool("IsHappy", true);
			break;
		case BugType.QUANERIO_LazyBug:
			this.animator.SetBool("IsTired", true);
			break;
		case BugType.QUANERIO_AngryBug:
			this.animator.SetBool("IsAngry", true);
			break;
		case BugType.QUANERIO_ProudBug:
			this.animator.SetBool("IsProud", true);
			break;
		}
	}

	private Animator animator;

	public BoxType BoxColor;

	public BugType BugType;
}
