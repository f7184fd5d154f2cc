/*
 * Handles taps on a spot in the level. StartMoveCustomer sends the selected customer to this spot
 * through GameManage, and StartMoveCharacter queues a trip for the character. Both spawn a click
 * particle effect parented to the spot. IsLock marks the spot as taken: StartMoveCustomer sets it
 * and Start clears it. InitException places a marker above the spot.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class ItemClick : MonoBehaviour
{
	public bool IsLock;
	public bool isNull;
	public bool IsLockCharacter;
	public TypeMovePos TypePos;
	public CustomerObject ObjCustomerCurrent;
	public VVClickEffectPool pool { get; private set; }
	public GameObject CoinsTips;
	public GameObject clickEffectPrefab;
	public GameObject ObjException;

	// Use this for initialization
	void Start ()
	{
		IsLock = false;
	}
	
	/// <summary>
	/// The selected customer is seated only if this seat is unlocked and the customer is not moving
	/// and has an on-table order. The seat locks as it takes the customer. Every other path drops the
	/// selection and resets the animation of any selected customer.
	/// </summary>
	public void StartMoveCustomer (int index)
	{
		if (!IsLock) {
			if (Singleton<GameManage>.Instance.IsSelectedCustomer && !Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.IsMoving && Singleton<GameManage>.Instance.ObjCustomerCurrentSelect.TypeOrder == OrderType.ORDERONTABLE) {
				IsLock = true;
				// ObjCustomerCurrent keeps the customer sent to this spot.
				ObjCustomerCurrent = Singleton<GameManage>.Instance.ObjCustomerCurrentSelect;
				
				AudioManage.instance.PlayButtonClick ();
				
				// The spot's own transform is passed as the destination together with index.
				Singleton<GameManage>.Instance.MoveCustomer (index, Target.TAKEACHAIR, transform);
			} else {
				if (Singleton<GameManage>.Instance.IsSelectedCustomer) {
					for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++) {
						if (GameSetting.LstCustomerCreate[i].isSelect) {
							GameSetting.LstCustomerCreate[i].CheckStateAnim ();
						}
					}
					Singleton<GameManage>.Instance.IsSelectedCustomer = false;
				}
			}
		
		} else {
			Singleton<GameManage>.Instance.IsSelectedCustomer = false;
			for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++) {
				if (GameSetting.LstCustomerCreate [i].isSelect) {
					GameSetting.LstCustomerCreate [i].CheckStateAnim ();
				}
			}
		}
		// Effect spawns on every tap, whichever branch ran above.
		GameObject nClickEffect = GameObject.Instantiate (clickEffectPrefab);
		nClickEffect.transform.parent = transform;
		nClickEffect.transform.localPosition = Vector3.zero;
		nClickEffect.transform.localScale = Vector3.one;
		nClickEffect.GetComponent<ParticleSystem> ().Play ();
		nClickEffect.GetComponent<ParticleSystem> ().enableEmission = true;
	}
	
	/// <summary>
	/// Tap effect plays first, then the tap is ignored while a customer is selected. Otherwise the
	/// spot is queued only if its TypePos differs from the last one recorded. An entry added to an
	/// empty ListId also starts MoveCharacter to PAYMENT right away, while later entries only wait
	/// in the lists. Example: two taps in a row on spots of the same TypePos queue only the first.
	/// </summary>
	public void StartMoveCharacter (int index)
	{

		GameObject nClickEffect = GameObject.Instantiate (clickEffectPrefab);
		nClickEffect.transform.parent = transform;
		nClickEffect.transform.localPosition = Vector3.zero;
		nClickEffect.transform.localScale = Vector3.one;
		nClickEffect.GetComponent<ParticleSystem> ().Play ();
		nClickEffect.GetComponent<ParticleSystem> ().enableEmission = true;

		if (Singleton<GameManage>.Instance.IsSelectedCustomer)
			return;
		AudioManage.instance.PlayButtonClick ();
		
		
		if (TypePos != Singleton<GameManage>.Instance.TypePos) {
			if (Singleton<GameManage>.Instance.ListId.Count == 0) {
				Singleton<GameManage>.Instance.ListId.Add (index);
				Singleton<GameManage>.Instance.ListTypePos.Add (TypePos);

				Singleton<GameManage>.Instance.MoveCharacter (index, Target.PAYMENT);
			} else if (Singleton<GameManage>.Instance.ListId.Count != 0) {
				Singleton<GameManage>.Instance.ListId.Add (index);
				Singleton<GameManage>.Instance.ListTypePos.Add (TypePos);
			} 
			
			// Recording TypePos turns further taps on spots of the same TypePos into no-ops until
			// a different kind is tapped.
			Singleton<GameManage>.Instance.TypePos = TypePos;
		}
	}

	public void InitException ()
	{
		// Spawns ObjException as a child, 120 units above this spot in local y, at unit scale.
		GameObject nException = GameObject.Instantiate (ObjException);
		nException.transform.SetParent (transform, false);
		nException.transform.localPosition = new Vector3 (0, 120, 0);
		nException.transform.localScale = Vector3.one;
	}
}
