/*
 * Handles an enemy's trigger contacts. Touching a Player-tagged collider whose Animation is
 * playing "Attack Jump" kills the enemy: its Animator switches to the die state, a death clip
 * plays 0.3 s later, its scripts are disabled and GuiController.missionComplete is set. Touching a
 * Destination-tagged collider ends the game as lost and destroys the enemy. The death flag keeps
 * the kill from running more than once.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour
{
	bool death;

	public Animator anim;

	public AudioClip enemyDeathSound;
	public AudioClip g_enemyDeathSound;



	// Use this for initialization
	void Start()
	{
		anim = transform.GetComponent<Animator>();
	}
	void OnTriggerStay(Collider col)
	{

		if(col.transform.tag == "Player" && !death)
		{

			// Only contact while the player's "Attack Jump" clip is playing kills; the player object
			// needs an Animation component.
			if(col.transform.GetComponent<Animation>().IsPlaying("Attack Jump"))
			{
				Debug.Log("Criminal Under Attacked ");
				anim.SetBool("IDleTyping", false);
				anim.SetBool("BombFixing", false);
				anim.SetBool("IDleRun", false);
				anim.SetBool("IDleDie", true);
								

				Invoke("DeathVoice",0.3f);

				DisableEveryScript();

				GuiController.missionComplete = true;
				death = true;
			}
		}

		if(col.transform.tag == "Destination"){
			GuiController.gameOver = true;
			GuiController.strGameOverReason = "Enemy escaped !";
			Destroy(gameObject);
		}
	}

	void DisableEveryScript()
	{
		if(transform.GetComponent<EnemyAI>())
		{
			transform.GetComponent<EnemyAI>().enabled = false;
			transform.gameObject.GetComponent<NavMeshAgent>().enabled = false;
		}
		// Disabling this component as well stops further OnTriggerStay handling after the kill.
		transform.GetComponent<CollisionDetection>().enabled = false;
	}
	
	void DeathVoice()
	{
		// The object named "Model_Sidekick" plays g_enemyDeathSound and every other object plays
		// enemyDeathSound; either way an AudioSource must be on this object.
		if(transform.name == "Model_Sidekick")
		{
			GetComponent<AudioSource> ().PlayOneShot (g_enemyDeathSound);
		}
		else
		{
			GetComponent<AudioSource> ().PlayOneShot (enemyDeathSound);
		}
	}
}
