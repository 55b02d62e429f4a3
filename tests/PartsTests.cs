/*
 * Exercises standalone components outside the menu: animator state behaviours, HSV conversion, the
 * post-processing material cache, a wheel driven by arrow keys, a chasing animal, wagon ordering
 * and a Bezier spline. Components that need a scene are made through Built, which creates them
 * during a scene load. The others are made directly with new or through Engine helpers. Time
 * passes through Run, and results are read from the animator, the rigidbody, the renderer's
 * material or returned values.
 */
using System;
using GallaVex.BattleTrain;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;
using Object = UnityEngine.Object;

public class PartsTests : GameTest
{
    /// <summary>
    /// Registers a scene whose setup creates the part and passes it to fill, then loads that scene.
    /// go is assigned inside the callback, so the returned object is set only because LoadScene
    /// runs the setup before returning.
    /// </summary>
    static GameObject Built(Action<GameObject> fill)
    {
        GameObject go = null;
        Engine.AddScene("parts", () => fill(go = new GameObject("part")));
        Engine.LoadScene("parts");
        return go;
    }

    [Fact]
    public void State_behaviours_set_their_animator_parameters()
    {
        var animator = Built(go => go.AddComponent<Animator>()).GetComponent<Animator>();
        // The behaviours are made with new and called directly with a blank state info; only the
        // animator parameter each one writes is checked.
        new BoolStay { Boolean = "stay" }.OnStateUpdate(animator, new AnimatorStateInfo(), 0);
        Assert.True(animator.GetBool("stay"));
        new BoolOff { Boolean = "stay" }.OnStateUpdate(animator, new AnimatorStateInfo(), 0);
        Assert.False(animator.GetBool("stay"));
        var switcher = new BoolSwitcher { Boolean = "inState" };
        switcher.OnStateEnter(animator, new AnimatorStateInfo(), 0);
        Assert.True(animator.GetBool("inState"));
        switcher.OnStateExit(animator, new AnimatorStateInfo(), 0);
        Assert.False(animator.GetBool("inState"));
        // cycleOffset is set to -1 first, so a value between 0 and 1 afterwards shows that
        // randomStart wrote it.
        animator.SetFloat("cycleOffset", -1f);
        new randomStart().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        Assert.InRange(animator.GetFloat("cycleOffset"), 0f, 1f);
    }

    [Fact]
    public void Hsv_converts_both_ways()
    {
        // Pure green gives hue 120, and normalizedH divides by 360, giving 1/3.
        HsvColor green = HSVUtil.ConvertRgbToHsv(new Color(0f, 1f, 0f, 1f));
        Assert.Equal("{120.00,1.00,1.00}", green.ToString());
        Assert.Equal(1f / 3f, green.normalizedH, 5);
        Assert.Equal(240, HSVUtil.ConvertRgbToHsv(new Color(0f, 0f, 1f, 1f)).H);
        Assert.Equal(new Color(0f, 1f, 0f, 0.5f), HSVUtil.ConvertHsvToRgb(120, 1, 1, 0.5f));
        // Hue 360 wraps to red like hue 0, and saturation 0 gives gray at value 0.5 whatever the
        // hue; black gets saturation 0.
        Assert.Equal(new Color(1f, 0f, 0f, 1f), HSVUtil.ConvertHsvToRgb(360, 1, 1, 1f));
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), HSVUtil.ConvertHsvToRgb(200, 0, 0.5, 1f));
        Assert.Equal(0, HSVUtil.ConvertRgbToHsv(new Color(0f, 0f, 0f, 1f)).S);
    }

    [Fact]
    public void Material_factory_keeps_one_material_per_shader_and_disposes_them()
    {
        Engine.AddShader("Hidden/Post FX/Blur");
        var factory = new MaterialFactory();
        Material blur = factory.Get("Hidden/Post FX/Blur");
        // One material is kept per shader name. The Blur shader yields a material named "PostFX -
        // Blur" and marked DontSave, and an unknown shader throws ArgumentException.
        Assert.Same(blur, factory.Get("Hidden/Post FX/Blur"));
        Assert.Equal("PostFX - Blur", blur.name);
        Assert.Equal(HideFlags.DontSave, blur.hideFlags);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));
        factory.Dispose();
        // Run lets the destruction take effect before the check, and Unity's overloaded == makes a
        // destroyed material equal null. After Dispose the cache is empty, so Get builds a fresh
        // material.
        Run();
        Assert.True(blur == null);
        Assert.NotSame(blur, factory.Get("Hidden/Post FX/Blur"));
    }

    [Fact]
    public void Wheel_spins_with_the_arrow_keys_and_passes_a_clamped_motion_amount()
    {
        var wheel = Built(go =>
        {
            go.AddComponent<Rigidbody>();
            var controller = go.AddComponent<ExampleWheelController>();
            controller.acceleration = 60f;
            controller.motionVectorRenderer = go.AddComponent<MeshRenderer>();
            controller.motionVectorRenderer.sharedMaterial = new Material(Engine.AddShader("MotionVectors"));
        });
        int motion = Shader.PropertyToID("_MotionAmount");
        // Holding Down for 0.1 s at acceleration 60, plus a short follow-up run, is expected to
        // give a motion amount of -0.06.
        Engine.Hold(KeyCode.DownArrow, true);
        Run(0.1f);
        Engine.Hold(KeyCode.DownArrow, false);
        Run(0.05f);
        Assert.Equal(-0.06f, wheel.GetComponent<MeshRenderer>().material.GetFloat(motion), 3);
        Engine.Hold(KeyCode.UpArrow, true);
        // Three seconds of Up at 60 per second adds 180, well past 100, so the spin is expected to
        // stop at -100 and the motion amount at its 0.25 ceiling.
        Run(3f);
        Assert.Equal(-100f, wheel.GetComponent<Rigidbody>().angularVelocity.x, 2);
        Assert.Equal(0.25f, wheel.GetComponent<MeshRenderer>().material.GetFloat(motion));
    }

    [Fact]
    public void Enemy_animal_heads_for_its_destination_only_while_near()
    {
        GameObject target = null;
        var animal = Built(go =>
        {
            target = new GameObject("prey");
            target.transform.position = new Vector3(10f, 0f, 0f);
            go.AddComponent<UnityEngine.AI.NavMeshAgent>();
            go.AddComponent<Animal_Enemy_Handler>().Enemy_Destination = target;
        }).GetComponent<Animal_Enemy_Handler>();
        // The first frame with the flag set leaves the animal at the origin. Over the next second
        // it moves to about x 3.4, toward the prey at x 10.
        animal.isEnemy_Near_to_Player = true;
        Run();
        Assert.Equal(new Vector3(), animal.transform.position);
        animal.isEnemy_Near_to_Player = true;
        Run(1f);
        float x = animal.transform.position.x;
        Assert.InRange(x, 3.3f, 3.5f);
        // Once the animal is no longer near, the agent keeps its last destination at x 10 even
        // though the prey has moved to -10.
        animal.isEnemy_Near_to_Player = false;
        target.transform.position = new Vector3(-10f, 0f, 0f);
        Run();
        Assert.Equal(10f, animal.GetComponent<UnityEngine.AI.NavMeshAgent>().destination.x);
    }

    [Fact]
    public void Trains_find_their_base_and_sort_by_place_in_the_train()
    {
        GameObject wagon = Engine.Prefab("wagon", go => new GameObject("wagon_base").transform.parent = go.transform);
        // Each wagon finds its child named wagon_base as sizeRef. The second constructor argument
        // orders the wagons, so sorting puts index 0 first, and any wagon compares greater than
        // null.
        var first = new Trains(wagon.transform, 0, 4f, 0.5f, 1);
        var second = new Trains(wagon.transform, 1, 4f, 0.6f, 1);
        Assert.Equal("wagon_base", first.sizeRef.name);
        var train = new[] { second, first };
        Array.Sort(train);
        Assert.Equal(new[] { first, second }, train);
        Assert.Equal(1, first.CompareTo(null));
    }

    [Fact]
    public void Bezier_spline_runs_through_its_ends_in_world_space()
    {
        // The seven points form two cubic curves joined at (3,0,0). With the object at y 5,
        // GetPoint returns world positions, so t 0.5 lands on the joint and t 1 on the last point.
        var spline = Built(go =>
        {
            go.transform.position = new Vector3(0f, 5f, 0f);
            go.AddComponent<BezierSpline>().points = new[]
            {
                new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(2f, 0f, 0f), new Vector3(3f, 0f, 0f),
                new Vector3(3f, 1f, 0f), new Vector3(3f, 2f, 0f), new Vector3(3f, 3f, 0f)
            };
        }).GetComponent<BezierSpline>();
        Assert.Equal(new Vector3(0f, 5f, 0f), spline.GetPoint(0f));
        Assert.Equal(new Vector3(3f, 5f, 0f), spline.GetPoint(0.5f));
        Assert.Equal(new Vector3(3f, 8f, 0f), spline.GetPoint(1f));
        // The first curve's control points all lie on the x axis, so its direction is +x, and the
        // last curve ends heading along +y; both directions come back normalized.
        Assert.Equal(new Vector3(1f, 0f, 0f), spline.GetDirection(0.25f));
        Assert.Equal(new Vector3(0f, 1f, 0f), spline.GetDirection(1f));
    }
}
