/*
 * Computes the runner's forward speed from distance and state flags, and slows the base speed
 * after a death before letting it recover. updateEffectSpeed maps the effective distance (total
 * minus deathCutDistance_f) to a base speed through a stepped rule clamped to 8..15.
 * updateDeathCutDistance lowers that speed and moves the cut so the rule agrees with it. getSpeed
 * then layers the lock, fly and boost flags on top.
 */
using UnityEngine;

public class RoleRunSpeedState {

	//基础初始速度
	private const float orginSpeed_f = 8;
	//基础最大速度
	private const int maxBaseSpeed_n = 15;
	//刚死亡瞬间减速
	private const float firstLockSpeed_f = 6;
	//boss阻挡速度
	private const float bossBlockSpeed_f = 12;
	//通过圆环速度
	private const float roundSpeedRate_f = 1.2f;
	//通过光路速度
	private const float highWaySpeedRate_f = 2;

	//复活前基础速度
	private float beforeDeadBaseSpeed_f = 0;
	//复活前冲刺距离
	private float beforeDeadDistance_f = 0;
	

	//锁前进状态下的飞行速度
	private float lockFlyForwardSpeed_f = 4;
	//飞行过程中添加额外速度
	public float flyAddSpeed_f = 0;


	public RoleRunSpeedState()
	{
		baseSpeed_f 		= orginSpeed_f;
		testAddSpeed_f 		= 0;
		deathCutDistance_f 	= 0;

		isFly_b 			= false;
		isGoRound_b 		= false;
		isGoHighWay_b 		= false;
		isOver_b			= false;
		
		
		isLockForward_b 	= false;
		isLockFlyForward_b	= false;
		isFirstLock_b 		= false;
		isBossBlockLock_b	= false;

	}
	
	//基础速度
	public float baseSpeed_f { get; set; }
	//是否测试走后去后退动画，先锁住速度
	public bool isLockForward_b { get; set; }
	//是否测试走后去后退动画，先锁住速度，飞行时候
	public bool isLockFlyForward_b { get; set; }
	
	//是否第一次锁定的速度
	public bool isFirstLock_b { get; set; }

	//是否boss阻挡锁定的速度
	public bool isBossBlockLock_b { get; set; }

	
	//是否飞行状态
	public bool isFly_b { get; set; }
	
	//是否经过圆环
	public bool isGoRound_b { get; set; }
	
	//是否经过光路
	public bool isGoHighWay_b { get; set; }

	//是否结束
	public bool isOver_b { get; set; }

	
	//临时强制设定速度
	public float testAddSpeed_f { get; set; }
	
	//当前死亡切割距离
	public float deathCutDistance_f { get; set; }


	/// <summary>
	/// Flags are checked in a fixed order: over and forward lock give 0, fly lock 4, first lock 6,
	/// boss block 12 and flying 30; only after that do highway (x2) and round (x1.2) apply, capped
	/// at 30. For example, base 15 with both gives 36, which is returned as 30.
	/// </summary>
	public float getSpeed()
	{
		if (isOver_b)
			return 0;

		if (isLockForward_b) 
			return 0;

		if (isLockFlyForward_b)
			return lockFlyForwardSpeed_f;

		if (isFirstLock_b){
			return firstLockSpeed_f;
		}
		if (isBossBlockLock_b) {
			return bossBlockSpeed_f;

		}

		float curSpeed_f = baseSpeed_f + testAddSpeed_f;
		
		if(isFly_b){

			return 30;

		}else{
			if(isGoHighWay_b)
				curSpeed_f *= highWaySpeedRate_f;
			if(isGoRound_b)
				curSpeed_f *= roundSpeedRate_f;
			
			if(curSpeed_f > 30)
				curSpeed_f = 30;

			return curSpeed_f;
		}

	}

	public void resetAllBoolState(){
		isFly_b = false;
		isGoRound_b = false;
		isGoHighWay_b = false;
		isOver_b = false;
		isLockForward_b = false;
		isLockFlyForward_b = false;
		isFirstLock_b = false;
		isBossBlockLock_b = false;
	}

	public void resetAllInfo(){

		// The saved pre-death speed and distance are left as they are.
		resetAllBoolState();
		baseSpeed_f = orginSpeed_f;
		testAddSpeed_f = 0;
		deathCutDistance_f = 0;
	}


	//根据当前距离更新速度
	public void updateEffectSpeed(float totalDistance_f){

		// Recovery after a death is active while both saved values are above 0.1.
		if(beforeDeadDistance_f > 0.1f && beforeDeadBaseSpeed_f > 0.1f){

			//如果到复活之前的速度了
			if(beforeDeadBaseSpeed_f < baseSpeed_f + 0.1f){

				beforeDeadDistance_f = 0;
				beforeDeadBaseSpeed_f = 0;
				// The rule has caught up with the old speed, so recovery ends, the cut is
				// re-derived and the normal update below continues.
				deathCutDistance_f = totalDistance_f - getDistanceFromSpeed((int)baseSpeed_f);

			//如果冲出50米没有死，减速结束，恢复死亡之前速度
			}else if(totalDistance_f - beforeDeadDistance_f - 50 > -1){
					
				// Reached once the runner is more than 49 m past the death point; e.g. a death at
				// 3000 restores at 3049.5 with the old speed and a cut matched to it.
				beforeDeadDistance_f = 0;
				baseSpeed_f = beforeDeadBaseSpeed_f;
				beforeDeadBaseSpeed_f = 0;
				deathCutDistance_f = totalDistance_f - getDistanceFromSpeed((int)baseSpeed_f);
				return;
			}
		}


		float curAd_f = totalDistance_f - deathCutDistance_f;

		// Example: cut 2000 and total 3020 give 1020, so block 10 and speed 13.
		int curSpeed_n = getSpeedRuleResult(curAd_f);
		if(curSpeed_n > maxBaseSpeed_n)
			curSpeed_n = maxBaseSpeed_n;

		baseSpeed_f = curSpeed_n * 1.0f;

	}



	//update 死亡距离
	public void updateDeathCutDistance(float totalDistance_f){
	
		float factor = 0.9f;
	
		// The first death stores the pre-death speed and cuts 10%; a death during recovery keeps
		// the stored speed and uses factor 1.
		if(beforeDeadBaseSpeed_f < 0.1f){
			beforeDeadBaseSpeed_f = baseSpeed_f;
		}else{
			factor = 1.0f;
		}
	
		beforeDeadDistance_f = totalDistance_f;
	
		int curSpeed_n = (int)baseSpeed_f;
		// Rounds half up: base 14 times 0.9 plus 0.5 is 13.1, so 13.
		int curSpeed_n2 = (int)(curSpeed_n * factor + 0.5f);
	
		int speed0_n = 8;
	
		// At 8 or below the speed is pinned to 8 and the cut equals the total, so the effective
		// distance restarts at 0.
		if(curSpeed_n2 <= speed0_n){
		
			curSpeed_n2 = speed0_n;
			baseSpeed_f = curSpeed_n2;
		
			deathCutDistance_f = totalDistance_f;
			return;
		}
	
		//这次距离应该扣除的距离 ＝ 总距离 － 应该在新速度下跑的距离
		deathCutDistance_f = totalDistance_f - getDistanceFromSpeed(curSpeed_n2);
	
		//减速后速度
		baseSpeed_f = curSpeed_n2;
	}


	//根据合适的速度倒推距离
	private int getDistanceFromSpeed(int speed_n){
		
		// Scans 100 m steps up to 4500 m for the first distance whose rule speed reaches speed_n;
		// speed 12 gives 500, 13 gives 1000, and anything above 15 falls through to 4500.
		int maxLen = 45;
		for(int i = 0; i <= maxLen; i++){
			
			int c =  getSpeedRuleResult(i * 100 + 0.01f);
			if(speed_n <= c){
				
				return i * 100;
			}
		}
		
		return maxLen * 100;
	}




	//根据规则获取合适的速度
	private int getSpeedRuleResult(float x)
	{
		//X是真正跑酷的距离
		
		int result = 0;
		// Stepped by whole 100 m blocks: block 0 gives 8, blocks 5 and 6 give 12, and 15 is first
		// reached at block 17 (1700 m).
		int m = (int)Mathf.Floor(x / 100);
		if (m <= 5)
			result = (int)Mathf.Floor(Mathf.Pow(10.5f * m + 18.25f, 0.5f) + 3.5f + 0.5f);
		else
		{
			result = (int)Mathf.Floor(Mathf.Pow(7.4f * m + 88, 0.5f) + 0.5f);
		}

		if(result > maxBaseSpeed_n)
			result = maxBaseSpeed_n;
		
		int minSpeed_n = 8;
		
		if(result < minSpeed_n)
			result = minSpeed_n;
		
		return result;
	}


}
