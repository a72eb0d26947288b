// The start of the program: builds the scene, then reads commands from standard input, one a
// line, standing in for the screen and the touch input:
//   run SECONDS              advance the loop by that much game time, 1/60 s a frame
//   click PATH METHOD [ARG]  call the public METHOD, with an optional argument, on the component
//                            at the object PATH that has it, as an inspector-wired button does
//                            (instance methods only; optional parameters take their defaults)
//   show PATH                print the texts of the active Text components under PATH
//   spawn WRAP               what a spawner does: a copy of that wrap from the enemy list, active,
//                            under the enemy parent
//   hit PATH                 a bullet from the pool delivered to the trigger of the object at PATH
//   touch PATH OTHER [enter|stay|exit]
//                            OTHER's collider delivered to the trigger messages of PATH
//   set PATH FIELD VALUE     set a public field of the component at PATH that has it, as the
//                            inspector or a menu does
// End of input ends the program.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        string prefs = Environment.GetEnvironmentVariable("PROGRAM_PREFS") ?? Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program", "PlayerPrefs.json");
        Engine.Reset(prefs);
        Scene.Build();
        Engine.Tick(1f / 60f);
        Console.WriteLine("main state: " + GameMainCtrl.Instance.MainState);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line.Trim());
        }
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "run")
        {
            Engine.Run(float.Parse(words[1]));
        }
        else if (words.Length >= 3 && words[0] == "click")
        {
            Click(words[1], words[2], words.Length > 3 ? words[3] : null);
        }
        else if (words.Length == 2 && words[0] == "show")
        {
            Show(words[1]);
        }
        else if (words.Length == 2 && words[0] == "spawn")
        {
            Spawn(words[1]);
        }
        else if (words.Length == 2 && words[0] == "hit")
        {
            Hit(words[1]);
        }
        else if (words.Length >= 3 && words[0] == "touch")
        {
            Touch(words[1], words[2], words.Length > 3 ? words[3] : "enter");
        }
        else if (words.Length == 4 && words[0] == "set")
        {
            Set(words[1], words[2], words[3]);
        }
        else if (words.Length > 0)
        {
            Console.WriteLine("commands: run SECONDS | click PATH METHOD [ARG] | show PATH | set PATH FIELD VALUE | spawn WRAP | hit PATH | touch PATH OTHER [enter|stay|exit]");
        }
    }

    // Finds an object by its path from a root, inactive objects too. "NAME#N" is the Nth child of
    // that name, for copies that share one (two "UIItem(Clone)" heads).
    private static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        foreach (GameObject root in Engine.Roots)
        {
            Transform found = root.name == parts[0] ? root.transform : null;
            for (int i = 1; i < parts.Length && found != null; i++)
            {
                string[] nameAndNth = parts[i].Split('#');
                int nth = nameAndNth.Length > 1 ? int.Parse(nameAndNth[1]) : 1;
                Transform parent = found;
                found = null;
                foreach (Transform child in parent)
                {
                    if (child.name == nameAndNth[0] && --nth == 0)
                    {
                        found = child;
                        break;
                    }
                }
            }
            if (found != null)
            {
                return found.gameObject;
            }
        }
        return null;
    }

    private static void Click(string path, string method, string arg)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            Console.WriteLine("no object at " + path);
            return;
        }
        foreach (Component c in go.GetComponents<Component>())
        {
            // As a button does: instance methods of components only; optional parameters after
            // the one argument take their defaults.
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = m.GetParameters();
                int required = Array.FindAll(ps, p => !p.IsOptional).Length;
                bool fits = (arg == null && required == 0) || (ps.Length > 0 && required <= 1 && CanTake(ps[0].ParameterType, arg));
                if (m.Name != method || m.ContainsGenericParameters || !fits)
                {
                    continue;
                }
                object[] args = Array.ConvertAll(ps, p => p.IsOptional ? p.DefaultValue : null);
                if (ps.Length > 0 && (arg != null || required == 1))
                {
                    args[0] = Convert(ps[0].ParameterType, arg);
                }
                object result = m.Invoke(c, args);
                if (m.ReturnType != typeof(void))
                {
                    Console.WriteLine(method + " => " + result);
                }
                return;
            }
        }
        Console.WriteLine("no " + method + " on " + path);
    }

    private static void Set(string path, string field, string value)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            Console.WriteLine("no object at " + path);
            return;
        }
        foreach (Component c in go.GetComponents<Component>())
        {
            FieldInfo f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance);
            if (f != null && CanTake(f.FieldType, value))
            {
                f.SetValue(c, Convert(f.FieldType, value));
                return;
            }
        }
        Console.WriteLine("no " + field + " on " + path);
    }

    private static bool CanTake(Type type, string arg)
    {
        int number;
        if (type == typeof(int))
        {
            return int.TryParse(arg, out number);
        }
        if (type.IsEnum)
        {
            return arg != null && Enum.IsDefined(type, arg);
        }
        if (type == typeof(bool))
        {
            return arg == "true" || arg == "false";
        }
        return type == typeof(string) || type == typeof(PointerEventData) || (arg == null && !type.IsValueType);
    }

    // An int, a string, true or false, an enum member by name, or a touch at "x,y" for a pointer handler.
    private static object Convert(Type type, string arg)
    {
        if (type == typeof(int))
        {
            return int.Parse(arg);
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, arg);
        }
        if (type == typeof(bool))
        {
            return arg == "true";
        }
        if (type == typeof(PointerEventData))
        {
            string[] xy = (arg ?? "0,0").Split(',');
            return new PointerEventData { position = new Vector2(float.Parse(xy[0]), float.Parse(xy[1])) };
        }
        return arg;
    }

    private static void Show(string path)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            Console.WriteLine("no object at " + path);
            return;
        }
        string prefix = go.transform.parent == null ? "" : PathOf(go.transform.parent) + "/";
        foreach (Text text in go.GetComponentsInChildren<Text>())
        {
            Console.WriteLine(PathOf(text.transform).Substring(prefix.Length) + ": " + text.text);
        }
    }

    private static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    // Physics is not simulated: the host delivers what the spawners and the physics engine would.
    private static void Spawn(string wrapName)
    {
        GamePlayCtrl gamePlayCtrl = GamePlayCtrl.Instance;
        Transform template = gamePlayCtrl.EnemyList.transform.Find(wrapName);
        if (template == null)
        {
            Console.WriteLine("no wrap " + wrapName);
            return;
        }
        GameObject wrap = UnityEngine.Object.Instantiate(template.gameObject, gamePlayCtrl.EnemyParent.transform);
        Enemy enemy = wrap.GetComponent<EnemyWrapBase>().TheEnemy;
        enemy.Idx = IdxMgr.GetNextMonsterIdx();
        // Named by the enemy's index, as a wave names the wraps it brings, so no two share a name.
        wrap.name = wrapName + "(" + enemy.Idx + ")";
        wrap.SetActive(true);
        Console.WriteLine("spawned " + PathOf(enemy.transform));
    }

    private static void Hit(string path)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            Console.WriteLine("no object at " + path);
            return;
        }
        Collider2D collider = go.GetComponent<Collider2D>();
        if (collider == null || !collider.enabled)
        {
            Console.WriteLine("no trigger on " + path);
            return;
        }
        Bullet bullet = GamePlayCtrl.Instance.PlayObjMgr.GetBulletByName("Bullet", GamePlayCtrl.Instance.GamePlay.transform);
        bullet.transform.position = go.transform.position;
        SendTrigger(go, "OnTriggerEnter2D", bullet.GetComponent<Collider2D>());
    }

    private static void Touch(string path, string otherPath, string phase)
    {
        GameObject go = Find(path), other = Find(otherPath);
        Collider2D collider = other == null || !other.activeInHierarchy ? null : other.GetComponent<Collider2D>();
        string message = phase == "stay" ? "OnTriggerStay2D" : phase == "exit" ? "OnTriggerExit2D" : "OnTriggerEnter2D";
        if (go == null || collider == null || !collider.enabled)
        {
            Console.WriteLine(go == null ? "no object at " + path : "no active collider on " + otherPath);
            return;
        }
        SendTrigger(go, message, collider);
    }

    private static void SendTrigger(GameObject go, string message, Collider2D collider)
    {
        foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
        {
            Engine.Send(c, message, collider);
        }
    }
}
