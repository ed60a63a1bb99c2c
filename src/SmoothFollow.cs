/*
 * Chase camera that, once the game has started, sits a set distance behind and above a
 * CameraCenter object, following its yaw with damping and easing toward its height. A switch flag
 * picks one of two preset framings, which also move the target offset and a background transform.
 * Separately, a static field-of-view ramp requested through changeCammeraDistance widens the main
 * camera in 0.1 steps up to a maximum and then narrows it back to camerafeild.
 */
using UnityEngine;
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	public Transform target; //观察目标
	public float distance = 20.0f; //目标与相机之间的近似距离
	public float height = 5.0f; //目标与相机之间在垂直方向的近似距离
	public float heightDamping = 2.0f; //相机位置到期望高度之间的插值时间
	public float rotationSnapTime = 0.3f; //完成一次跟随旋转所用的时间
	public float lookAtHeight = 0.0f; 
	public Rigidbody parentRigidbody;
	public float distanceSnapTime;
	public float distanceMultiplier;
		 private Vector3 lookAtVector;
		 public float lookatbias = 0.0f;



		 public float _subFileOfViewVaule=0.01f;  //控制速移速率
  		 private float usedDistance;
		 private float wantedRotationAngle;
		 private float wantedHeight;
		 private float currentRotationAngle;
		 private float currentHeight;
		 private Quaternion currentRotation;
		 private Vector3 wantedPosition;
		 public Transform backgroup;
		 private float yVelocity;
		 private float zVelocity;


		public static float camerafeild=60f;
		public static bool _isSpeedUp=false;
		public static bool _isNormalState =true;
		public static  float _maxFiledOfView=70f;

		void Start(){

		}
		void Update () {

			// Reaching the maximum clears _isSpeedUp, which starts narrowing on the next frame;
			// e.g. 60 to 70 takes 100 frames each way.
			if(_isSpeedUp&&!_isNormalState)
			{
				if(Camera.main.fieldOfView<_maxFiledOfView)
				{Camera.main.fieldOfView+=0.1f;}
				else{
					_isSpeedUp=false;
				}
			}else if(!_isSpeedUp&&!_isNormalState)
			{
				if(Camera.main.fieldOfView-camerafeild>0f)
				{Camera.main.fieldOfView-=0.1f;}
				else{
					Camera.main.fieldOfView=camerafeild;
					_isNormalState=true;
				}
			}
		}



	public static void changeCammeraDistance(float MaxFiledOfView)  //改变相机距离
	{
		// A call while narrowing turns the ramp back to widening from the current field of view.
		if(_isSpeedUp&&!_isNormalState)
			return;
		_isSpeedUp = true;
		_isNormalState=false;
		_maxFiledOfView = MaxFiledOfView;
	}

	void LateUpdate ()
	{
		 
		if(informationsave.MyinformationSave.isGameStart) //如果游戏已经开始
		{
		if (!target) //如果相机没有跟随目标
		target = GameObject.Find("CameraCenter").transform; //寻找名为CameraCenter的游戏对象

		if (!informationsave.MyinformationSave.isSwitchCamera)  //如果相机没有进入下落
			{
				LargerDistance();  //改变相机与目标车的距离；（近/远，其实也就是所谓的近处一些，远处一些）
			}
			else
			{
				NearDisntance();  //改变相机与目标车的距离；（近/远，其实也就是所谓的近处一些，远处一些）
			}
			lookAtVector = new Vector3(0f, lookAtHeight, 0f); //新观察点向量
			wantedHeight = target.position.y + height;  //最近点高度
			currentHeight = transform.position.y;
			wantedRotationAngle = target.eulerAngles.y;  //查看时的角度
			currentRotationAngle = transform.eulerAngles.y;
			currentRotationAngle = Mathf.SmoothDampAngle(currentRotationAngle, wantedRotationAngle, ref yVelocity, rotationSnapTime);  //车移动的过程中，相机也会根据车体的旋转而旋转，相机属于平移运动
			// A frame-rate dependent lerp: heightDamping 2 with deltaTime 0.02 closes 4% of the
			// gap per frame.
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);  //高度保持不变
			wantedPosition = target.position;
			wantedPosition.y = currentHeight;
			// e.g. distance 20.75 with yaw 0 puts the camera 20.75 units behind the target in z.
			wantedPosition += Quaternion.Euler(0, currentRotationAngle, 0) * new Vector3(0, 0, -distance);  //距离
			transform.position = wantedPosition;  //设置赋值
			transform.LookAt(target.position + lookAtVector); 
		}
		else
		{
			target=null;  //如果没有开始游戏的话，锁定目标车体被设置位空
		}
	}
	private void LargerDistance()  //中远距离
	{
		// Both framings rewrite the target offset, distance and height every frame, so Inspector
		// values for these are overwritten while the game runs.
		target.localPosition = new Vector3(0,0.0f,6.32f);
		distance=20.75f;
		height=6.9f;
		backgroup.localPosition=new Vector3(0,71.5f,240f);
	}
	private void NearDisntance()    //近距离
	{
		target.localPosition=new Vector3(0,2.22f,-4.38f);
		distance=2.86f;
		height=0.65f;
		backgroup.localPosition=new Vector3(0,49.98f,240f);
	}
} 
