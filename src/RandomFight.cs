using UnityEngine;
using Random = UnityEngine.Random;

public class RandomFight : MonoBehaviour {
	public float _delay;
	public float _delayTimeStamp;

	// Use this for initialization
	void Start () {
		_delayTimeStamp = _delay;
	}
	
	// Update is called once per frame
	void Update () {

		if(_delayTimeStamp > 0) _delayTimeStamp-= Time.deltaTime;

		if(_delayTimeStamp <= 0){
			// The integer Range excludes its max, so the roll is 1 to 7. That gives four punches at
			// 1/7 each, and guarding 3/7 of the time with half the delay.
			switch(Random.Range(1,8)){
			case 1: gameObject.SendMessage("Attack","jab");
				_delayTimeStamp = _delay;
				break;
			case 2: gameObject.SendMessage("Attack","cross");
				_delayTimeStamp = _delay;break;
			case 3: gameObject.SendMessage("Attack","uppercutleft");
				_delayTimeStamp = _delay;break;
			case 4: gameObject.SendMessage("Attack","uppercutright");
				_delayTimeStamp = _delay;break;
			default: gameObject.SendMessage("Covered");
				_delayTimeStamp=_delay/2;break;
			};
		}
	}
	
}
