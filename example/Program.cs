// The host: loads the menu scene, runs the frames and takes one typed command a line.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the game from the console. Each non-blank input line is one command, and after every
/// command, including failed ones, Engine.Run(0.2f) is called again before the next line is read.
/// </summary>
public static class Program
{
    /// <summary>
    /// Absolute path of the saved-preferences file. It is handed to Engine, and Show reads the same
    /// path back.
    /// </summary>
    static string prefsFile;

    public static void Main(string[] args)
    {
        // With the invariant culture, float.Parse in "wait" and Convert.ChangeType in Call read
        // "0.5" with a dot on any machine, and printed numbers use the same form.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // An optional first argument picks the prefs file. A relative path is resolved once, here,
        // against the working directory.
        prefsFile = Path.GetFullPath(args.Length > 0 ? args[0] : "battletrain.prefs");
        Engine.PrefsFile = prefsFile;
        // Register maps each scene name to its builder, so this call comes before the menu is
        // loaded by that name.
        Scenes.Register();
        Engine.LoadScene(Scenes.Menu);
        Engine.Run(0.2f);
        Console.WriteLine("Ready. Commands: Type.Method [argument], key K, wait S, click NAME, hit NAME PROJECTILE, show, inspect NAME, quit.");
        string line;
        // Input ends on end of stream or on a line that is "quit" after trimming. Blank lines skip
        // to the next read without running frames.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0) continue;
            try
            {
                // Split keeps at most three words, so hit gets a name and a projectile, and
                // anything past the second word stays in the third. For example, "T.M a b c"
                // becomes T.M, a and "b c".
                Do(line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Reflected calls wrap their errors in TargetInvocationException, so the inner
                // exception's message is printed instead. The loop keeps reading after any error.
                Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
            Engine.Run(0.2f);
        }
    }

    /// <summary>
    /// words[0] picks a built-in command, and anything else is tried as Type.Method. A missing
    /// argument, as in a bare "key", throws IndexOutOfRange, which Main reports.
    /// </summary>
    static void Do(string[] words)
    {
        switch (words[0])
        {
            case "key":
                // The key name is matched without case, so "key space" gives KeyCode.Space.
                Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                break;
            case "wait":
                Engine.Run(float.Parse(words[1]));
                break;
            case "click":
                // Words after "click" are joined with single spaces, so names with spaces work,
                // such as "click Main Camera".
                var clicked = Find(string.Join(" ", words.Skip(1)));
                // The mouse is moved to the object's screen point before OnMouseDown is sent, so
                // handlers that read the mouse see the click there. This needs an active
                // Camera.main.
                Engine.SetMouse(Camera.main.WorldToScreenPoint(clicked.transform.position));
                clicked.transform.SendMessage("OnMouseDown");
                break;
            case "hit":
                // The projectile's object is passed as the argument of the target's
                // OnParticleCollision. Both names must be single words.
                Find(words[1]).transform.SendMessage("OnParticleCollision", Find(words[2]));
                break;
            case "show":
                Show();
                break;
            case "inspect":
                // Every component on the object is printed, the Transform included.
                foreach (var component in Find(string.Join(" ", words.Skip(1))).transform.GetComponents<Component>()) Inspect(component);
                break;
            default:
                // Words after the first are joined into one string argument, or null when there
                // are none. That choice also decides whether a one-parameter or a parameterless
                // method is sought.
                Call(words[0], words.Length > 1 ? string.Join(" ", words.Skip(1)) : null);
                break;
        }
    }

    static GameObject Find(string name)
    {
        // GameObject.Find returns active objects only, so an inactive object is reported here as
        // not found.
        var found = GameObject.Find(name);
        if (found == null) throw new ArgumentException("no active object named " + name);
        return found;
    }

    // What a click on a UI button does: calls a public method on the active component of a type.
    static void Call(string target, string argument)
    {
        // The last dot splits the type from the method, so "A.B.C" means type "A.B" and method C.
        int dot = target.LastIndexOf('.');
        if (dot < 0) throw new ArgumentException("unknown command " + target);
        // Types are matched by simple name only. The game's assembly is searched before the
        // engine's, and the first type with that name wins.
        Type type = typeof(Game_Controller).Assembly.GetTypes().Concat(typeof(Object).Assembly.GetTypes())
            .FirstOrDefault(t => t.Name == target.Substring(0, dot));
        if (type == null) throw new ArgumentException("unknown type " + target.Substring(0, dot));
        // Overloads are told apart only by parameter count. The first public method with the right
        // name and count is taken.
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Length == (argument == null ? 0 : 1));
        if (method == null) throw new ArgumentException("no public method " + target + (argument == null ? " without" : " with one") + " argument");
        object instance = null;
        if (!method.IsStatic)
        {
            // The type is known only at run time, so the generic FindObjectOfType is built by
            // reflection. The instance method then runs on the object that call returns.
            instance = typeof(Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null);
            if (instance == null) throw new ArgumentException("no active " + type.Name);
        }
        // The text is converted to the parameter's type; for example, "3" becomes 3 for an int
        // parameter. A type Convert can't produce throws, and the error is reported.
        object[] values = argument == null ? null : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType) };
        method.Invoke(instance, values);
    }

    static void Show()
    {
        // All transforms are gathered once, and the tree is rebuilt from parent links, starting at
        // each root.
        var all = Object.FindObjectsOfType<Transform>();
        foreach (var root in all.Where(t => t.parent == null)) ShowTree(root, all, "");
        var screens = Object.FindObjectOfType<UIScreens>();
        if (screens != null)
            Console.WriteLine("screen shown: " + string.Join(", ", Enumerable.Range(0, screens.ref_screens.Length).Where(i => screens.ref_screens[i].activeSelf)));
        Console.WriteLine("time scale: " + Time.timeScale);
        Console.WriteLine("saved:");
        // For each prefs line, everything up to the first tab is dropped and the remaining tabs
        // print as "=". For example, "x\tGold\t100" prints as "Gold=100", and a line with no tab
        // is printed whole.
        if (File.Exists(prefsFile)) foreach (var line in File.ReadAllLines(prefsFile)) Console.WriteLine("  " + line.Substring(line.IndexOf('\t') + 1).Replace('\t', '='));
    }

    static void ShowTree(Transform t, Transform[] all, string indent)
    {
        // Each level indents two more spaces. Children are found by scanning every transform, so
        // the work grows with the square of the object count.
        Console.WriteLine(indent + t.name + string.Concat(t.GetComponents<Behaviour>().Select(Describe)));
        foreach (var child in all.Where(c => c.parent == t)) ShowTree(child, all, indent + "  ");
    }

    static string Describe(Behaviour b)
    {
        // Only Text and Image append this mark. Slider, Button and other behaviours don't.
        string hidden = b.enabled ? "" : " (disabled)";
        if (b is Text) return " text=\"" + ((Text)b).text + "\"" + hidden;
        if (b is Image)
        {
            var image = (Image)b;
            // The fill amount is printed only when below 1. For example, a loading bar set to 0
            // shows "fill=0".
            return " sprite=" + Format(image.sprite) + " color=" + image.color + (image.fillAmount < 1f ? " fill=" + image.fillAmount : "");
        }
        if (b is Slider) return " slider=" + ((Slider)b).value;
        if (b is Button) return " interactable=" + ((Button)b).interactable;
        return "";
    }

    // Each component with its public values; the stand-in's own with the state it keeps.
    static void Inspect(Component component)
    {
        Type type = component.GetType();
        Console.WriteLine(type.Name + (component is Behaviour && !((Behaviour)component).enabled ? " (disabled)" : ""));
        if (component is Transform)
        {
            // A Transform prints only its world position.
            Console.WriteLine("  position = " + component.transform.position);
            return;
        }
        // Types from the engine's assembly also list their non-public fields.
        bool own = type.Assembly == typeof(Object).Assembly;
        // The loop walks up the class chain, listing each class's own fields once, and stops at
        // the Unity base classes. A backing field such as "<Gold>k__BackingField" prints as
        // "Gold".
        for (Type t = type; t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (own ? BindingFlags.NonPublic : 0)))
                Console.WriteLine("  " + field.Name.Replace("k__BackingField", "").Trim('<', '>') + " = " + Format(field.GetValue(component)));
    }

    static string Format(object value)
    {
        // Unity objects are checked first because a destroyed one equals null yet isn't a C# null.
        // Strings and dictionaries come before IEnumerable so they aren't printed as plain
        // sequences.
        if (value is Material) return Material((Material)value);
        if (value is Object) return (Object)value == null ? "null" : ((Object)value).name;
        if (value == null) return "null";
        if (value is string) return "\"" + value + "\"";
        if (value is IDictionary)
            return "{" + string.Join(", ", ((IDictionary)value).Keys.Cast<object>().Select(k => k + "=" + Format(((IDictionary)value)[k]))) + "}";
        if (value is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
        Type type = value.GetType();
        // A [Serializable] class prints its public fields, each formatted in turn, between braces.
        if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false))
            return "{" + string.Join(", ", type.GetFields().Select(f => f.Name + "=" + Format(f.GetValue(value)))) + "}";
        return value.ToString();
    }

    static string Material(Material material)
    {
        // Prints the material's name, then every generic-typed field found on its runtime class
        // and on Material, each formatted, after Distinct.
        var values = material.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .Concat(typeof(Material).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            .Where(f => f.FieldType.IsGenericType).Distinct().Select(f => Format(f.GetValue(material)));
        return material.name + " " + string.Join(" ", values);
    }
}
