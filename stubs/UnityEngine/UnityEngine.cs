// Stand-in for the Unity engine, not Unity itself: only the members that the game's scripts and the
// example call, written from those callers. It renders nothing; Engine is its hook for the example,
// which plays Unity's part: it builds the levels, runs the frames and hands on the player's clicks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects=new List<GameObject>();
		static List<(float due, MonoBehaviour target, string method)> invokes=new List<(float, MonoBehaviour, string)>();
		public static string[] Levels={};
		public static Action<int> Build;

		public static void Load(int level)
		{
			objects.Clear();
			invokes.Clear();
			Application.loadedLevel=level;
			Build(level);
		}

		public static void Click(float x,float y)
		{
			Input.mousePosition=new Vector3(x,y,0);
			Input.clicked=true;
		}

		internal static void Invoke(MonoBehaviour target,string method,float seconds)
		{
			invokes.Add((Time.time+seconds,target,method));
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime=seconds*Time.timeScale;
			Time.time+=Time.deltaTime;
			Input.down=Input.clicked;
			Input.clicked=false;
			foreach(var i in invokes.Where(i=>i.due<=Time.time).OrderBy(i=>i.due).ToList())
			{
				invokes.Remove(i);
				Call(i.target,i.method);
			}
			// New behaviours get Start before any FixedUpdate of this frame, then each gets
			// exactly one FixedUpdate and one Update per frame; Unity instead runs a varying
			// number of fixed steps per frame, possibly none.
			var live=objects.Where(o=>o.activeInHierarchy).SelectMany(o=>o.components.OfType<MonoBehaviour>()).Where(b=>b.enabled).ToList();
			foreach(var b in live.Where(b=>!b.started))
			{
				b.started=true;
				Call(b,"Start");
			}
			foreach(var b in live)
			{
				Call(b,"FixedUpdate");
			}
			foreach(var b in live)
			{
				Call(b,"Update");
			}
			Input.down=false;
		}

		internal static void Call(object target,string method)
		{
			target.GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(target,null);
		}
	}

	public class Object
	{
		public virtual string name { get; set; }
		/// <summary>
		/// Only a null reference is false here; Unity's operator is also false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o,null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components=new List<Component>();
		bool active=true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active=value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c=new T();
			c.gameObject=this;
			components.Add(c);
			if(c is MonoBehaviour)
			{
				Engine.Call(c,"Awake");
			}
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o=>o.activeInHierarchy && o.name==name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name=value; } }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled=true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName,float time)
		{
			Engine.Invoke(this,methodName,time);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children=new List<Transform>();
		/// <summary>
		/// A world position that no parent moves: turning or moving a parent leaves its children
		/// where they are here, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation=Quaternion.identity;
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Transform parent
		{
			get { return parentTransform; }
			// Setting null throws here, where Unity detaches the transform, and a previous parent
			// keeps the child in its list, where Unity removes it.
			set { parentTransform=value; value.children.Add(this); }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Translate(float x,float y,float z)
		{
			position=position+rotation*new Vector3(x,y,z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 up { get { return new Vector3(0,1,0); } }

		public Vector3(float x,float y,float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public static Vector3 operator +(Vector3 a,Vector3 b)
		{
			return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		}

		public static Vector3 operator -(Vector3 a,Vector3 b)
		{
			return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);
		}

		public static float Dot(Vector3 a,Vector3 b)
		{
			return a.x*b.x+a.y*b.y+a.z*b.z;
		}

		public override string ToString()
		{
			return $"({x:0.00}, {y:0.00}, {z:0.00})";
		}
	}

	public struct Quaternion
	{
		double x, y, z, w;
		public static Quaternion identity { get { return new Quaternion(0,0,0,1); } }

		Quaternion(double x,double y,double z,double w)
		{
			this.x=x;
			this.y=y;
			this.z=z;
			this.w=w;
		}

		public static Quaternion AngleAxis(float angle,Vector3 axis)
		{
			double half=angle*Math.PI/360, s=Math.Sin(half)/Math.Sqrt(Vector3.Dot(axis,axis));
			return new Quaternion(axis.x*s,axis.y*s,axis.z*s,Math.Cos(half));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x,float y,float z)
		{
			return AngleAxis(y,Vector3.up)*AngleAxis(x,new Vector3(1,0,0))*AngleAxis(z,new Vector3(0,0,1));
		}

		public static Quaternion Lerp(Quaternion a,Quaternion b,float t)
		{
			t=Math.Clamp(t,0,1);
			double s=a.x*b.x+a.y*b.y+a.z*b.z+a.w*b.w<0 ? -t : t;
			var q=new Quaternion(a.x*(1-t)+b.x*s,a.y*(1-t)+b.y*s,a.z*(1-t)+b.z*s,a.w*(1-t)+b.w*s);
			double n=Math.Sqrt(q.x*q.x+q.y*q.y+q.z*q.z+q.w*q.w);
			return new Quaternion(q.x/n,q.y/n,q.z/n,q.w/n);
		}

		public static Quaternion operator *(Quaternion a,Quaternion b)
		{
			return new Quaternion(a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w,a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
		}

		public static Vector3 operator *(Quaternion q,Vector3 v)
		{
			var p=q*new Quaternion(v.x,v.y,v.z,0)*new Quaternion(-q.x,-q.y,-q.z,q.w);
			return new Vector3((float)p.x,(float)p.y,(float)p.z);
		}

		// Degrees from 0 to 360, as Unity reads them back.
		public Vector3 eulerAngles
		{
			get
			{
				return new Vector3(Degrees(Math.Asin(Math.Clamp(2*(w*x-y*z),-1,1))),Degrees(Math.Atan2(2*(x*z+w*y),1-2*(x*x+y*y))),Degrees(Math.Atan2(2*(x*y+w*z),1-2*(x*x+z*z))));
			}
		}

		static float Degrees(double radians)
		{
			float d=(float)(radians*180/Math.PI);
			return d<0 ? d+360 : d;
		}
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	public static class Random
	{
		static System.Random random=new System.Random();
		public static int Range(int min,int max)
		{
			return random.Next(min,max);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color(1,0,0,1); } }

		public Color(float r,float g,float b,float a)
		{
			this.r=r;
			this.g=g;
			this.b=b;
			this.a=a;
		}
	}

	public static class Time
	{
		public static float timeScale=1;
		public static float deltaTime;
		public static float time;
	}

	public static class Input
	{
		internal static bool clicked, down;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button)
		{
			return button==0 && down;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600 here; Unity reports the real window size.
		/// </summary>
		public static int width=800, height=600;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep=-1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView=60;
		/// <summary>
		/// Any Camera on an active object, enabled or not and with no tag check; Unity's
		/// Camera.main is the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.objects.Where(o=>o.activeInHierarchy).Select(o=>o.GetComponent<Camera>()).FirstOrDefault(c=>c!=null); } }

		// A perspective ray through the screen point; fieldOfView is the vertical angle.
		public Ray ScreenPointToRay(Vector3 point)
		{
			float t=(float)Math.Tan(fieldOfView*Math.PI/360);
			var d=new Vector3((point.x/Screen.width*2-1)*t*Screen.width/Screen.height,(point.y/Screen.height*2-1)*t,1);
			return new Ray(transform.position,transform.rotation*d);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin,Vector3 direction)
		{
			float n=(float)Math.Sqrt(Vector3.Dot(direction,direction));
			this.origin=origin;
			this.direction=new Vector3(direction.x/n,direction.y/n,direction.z/n);
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class SphereCollider : Component
	{
		public float radius=0.5f;
	}

	public static class Physics
	{
		/// <summary>
		/// Only sphere colliders, centred on their object and unscaled, can be hit here; Unity
		/// tests every collider type.
		/// </summary>
		public static bool Raycast(Ray ray,out RaycastHit hit,float maxDistance)
		{
			hit=new RaycastHit();
			foreach(var c in Engine.objects.Where(o=>o.activeInHierarchy).Select(o=>o.GetComponent<SphereCollider>()).Where(c=>c!=null))
			{
				var o=ray.origin-c.transform.position;
				float b=Vector3.Dot(o,ray.direction), d=b*b-Vector3.Dot(o,o)+c.radius*c.radius;
				float distance=d<0 ? -1 : -b-(float)Math.Sqrt(d);
				if(distance>=0 && distance<=maxDistance)
				{
					maxDistance=distance;
					hit.transform=c.transform;
				}
			}
			return hit.transform!=null;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string,int> values=new Dictionary<string,int>();
		public static int GetInt(string key,int defaultValue=0)
		{
			return values.TryGetValue(key,out int v) ? v : defaultValue;
		}

		public static void SetInt(string key,int value)
		{
			values[key]=value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int index)
		{
			Engine.Load(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.Load(Array.IndexOf(Engine.Levels,name));
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open "+url);
		}
	}

	public static class Resources
	{
		public static Object Load(string path,Type systemTypeInstance)
		{
			string folder=Path.Combine(AppContext.BaseDirectory,"Resources");
			if(!Directory.Exists(folder) || Directory.GetFiles(folder,path+".*").Length==0)
			{
				return null;
			}
			var o=(Object)Activator.CreateInstance(systemTypeInstance);
			o.name=path;
			return o;
		}
	}

	public class Material : Object
	{
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class Rigidbody : Component
	{
		public float mass=1;
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			if(!AudioListener.pause)
			{
				Console.WriteLine("sound "+clip.name);
			}
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}
