using UnityEngine;

public class Player_Animation_State : MonoBehaviour {

	/// <summary>
	/// Provide references to all tappable animation clips to allow better modularization.
	/// </summary>
	public AnimationClip[] tappableClips;
	
	/// <summary>
	/// Hash values for all item in tappableClips.
	/// </summary>
	private int[] tappableClips_hashes;
	
	void Start () {
		setHashes();
	}
	
	private void setHashes() {
		tappableClips_hashes = new int[tappableClips.Length];
		
		// Hashes are cached once so the per-tap check compares ints, not names; clips added after
		// Start are not seen.
		for (int i = 0; i < tappableClips_hashes.Length; i++) {
			tappableClips_hashes[i] = Animator.StringToHash(tappableClips[i].name);
		}
	}
	
	/// <summary>
	/// Check if there is an animation clip currently playing that should
	/// prevent the player from being able to respond to user taps on input.
	/// </summary>
	/// <returns><c>true</c>, if a tappable animation is running, <c>false</c> otherwise.</returns>
	public bool can_tap_animation_running() {
		// Compares only layer 0's current state, by short name, so the state names must match the
		// clip names.
		int current_state_hash = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).shortNameHash;
		bool found = false;
		
		for (int i = 0; i < tappableClips_hashes.Length; i++) {
			if (tappableClips_hashes[i] == current_state_hash) {
				found = true;
				break;
			}
		}
		
		return found;
	}
}
