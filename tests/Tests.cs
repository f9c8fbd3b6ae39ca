using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnitySharedLibrary.Global;
using UnitySharedLibrary.Index;
using UnitySharedLibrary.Ngui;
using UnitySharedLibrary.Physics;
using Xunit;

// The tests share the stand-in's scene and statics, so they stay in one class and don't run in parallel.
public class Tests
{
    class Found : Singleton<Found> { }
    /// <summary>
    /// Missing is never added to any GameObject, so no object in the scene is of this type.
    /// </summary>
    class Missing : Singleton<Missing> { }

    static string ErrorsOf(Action action)
    {
        var errors = new StringWriter();
        var old = Console.Error;
        Console.SetError(errors);
        // The finally restores Console.Error even when the action throws, so a failing fact does
        // not leave later output captured.
        try { action(); } finally { Console.SetError(old); }
        return errors.ToString();
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        // The parent setter also adds the child to the parent's children list, which is what
        // GetComponentsInChildren walks.
        child.transform.parent = parent.transform;
        return child;
    }

    [Fact]
    public void SingletonFindsAndCachesTheInstance()
    {
        var found = new GameObject("Found").AddComponent<Found>();
        Assert.Same(found, Found.Instance);
        found.gameObject.SetActive(false);
        // The stub's FindObjectOfType skips inactive objects, so a fresh search would not find it;
        // this passes only if the first lookup was kept.
        Assert.Same(found, Found.Instance);
    }

    [Fact]
    public void SingletonWithNoInstanceLogsAndGivesNull()
    {
        Missing instance = null;
        // The logged text must name the missing type.
        Assert.Contains("Missing", ErrorsOf(() => instance = Missing.Instance));
        Assert.Null(instance);
    }

    [Fact]
    public void IndexedWrapperOrdersItselfAndInactiveDescendantsSkipsAndLogsNoInteger()
    {
        var root = new GameObject("Item9");
        var inactive = Child("Item7", root);
        inactive.SetActive(false);
        Child("Item1", inactive);
        Child("ItemX", root);
        Child("Other0", root);
        var wrapper = root.AddComponent<IndexedWrapper>();
        wrapper.Prefix = "Item";
        Assert.Contains("X", ErrorsOf(() => root.SendMessage("Awake")));
        // Worked case: Item9 is the root itself, Item1 sits under the inactive Item7, Other0 lacks
        // the prefix and ItemX has no number (its X is the logged error). The expected list is
        // sorted by number: 1, 7, 9.
        Assert.Equal(new[] { "Item1", "Item7", "Item9" }, wrapper.Transforms.Select(t => t.name));
        // Index 1 gives Item7, which is second in the list, not the object numbered 1, so the
        // indexer works by list position.
        Assert.Same(inactive, wrapper[1]);
    }

    [Fact]
    public void GyroscopeAccumulatesOnAndroidOnly()
    {
        Application.platform = RuntimePlatform.Android;
        var device = new GameObject("Device");
        var gyroscope = device.AddComponent<UnitySharedLibrary.Multiplatform.Gyroscope>();
        device.SendMessage("Awake");
        Input.gyro.rotationRateUnbiased = new Vector3(2, 5, 0);
        device.SendMessage("FixedUpdate");
        // Two steps at x = 2 and y = 5 are expected to give Roll -4 and RollNormalized -0.04. The
        // float is compared exactly.
        device.SendMessage("FixedUpdate");
        Assert.Equal(-4, gyroscope.Roll);
        Assert.Equal(-0.04f, gyroscope.RollNormalized);
        Assert.Equal(5, gyroscope.RotationRateY);
        gyroscope.Reset();
        Assert.Equal(0, gyroscope.Roll);

        // Platform is a shared static, so it is set back here. After a new Awake, a FixedUpdate
        // with x still 2 is expected to leave Roll at 0.
        Application.platform = RuntimePlatform.LinuxEditor;
        device.SendMessage("Awake");
        device.SendMessage("FixedUpdate");
        Assert.Equal(0, gyroscope.Roll);
    }

    [Fact]
    public void SimpleButtonClickRaisesEveryHandler()
    {
        var button = new GameObject("Button");
        var simple = button.AddComponent<NguiSimpleButton>();
        // A click with no subscribers must not throw, or the fact fails here.
        button.SendMessage("OnClick");
        int calls = 0;
        simple.ButtonClicked += () => calls++;
        simple.ButtonClicked += () => calls += 10;
        button.SendMessage("OnClick");
        // 1 + 10 = 11 shows that each handler ran exactly once, and that the earlier click counted
        // nothing.
        Assert.Equal(11, calls);
    }

    [Fact]
    public void ToggleButtonTogglesTheObjectsOwnState()
    {
        var parent = new GameObject("Parent");
        // With Parent inactive, Panel's activeInHierarchy is false while activeSelf is true. The
        // first click turning activeSelf false shows that the button flips the object's own state.
        parent.SetActive(false);
        var panel = Child("Panel", parent);
        var button = new GameObject("Toggle");
        button.AddComponent<NguiToggleButton>().ObjectToToggle = panel;
        button.SendMessage("OnClick");
        Assert.False(panel.activeSelf);
        button.SendMessage("OnClick");
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void JointBodyStopsCollidingWithCollidersHereAndBelow()
    {
        var body = new GameObject("Body");
        var bodyCollider = body.AddComponent<Collider>();
        var arm = new GameObject("Arm");
        var armCollider = arm.AddComponent<Collider>();
        var handCollider = Child("Hand", arm).AddComponent<Collider>();
        // This first joint has no connectedBody, so the component must get past a null body and
        // still handle the second joint.
        arm.AddComponent<ConfigurableJoint>();
        arm.AddComponent<ConfigurableJoint>().connectedBody = body.AddComponent<Rigidbody>();
        arm.AddComponent<DisableJointRigidbodyCollisions>();
        arm.SendMessage("Awake");
        Assert.True(UnityEngine.Physics.GetIgnoreCollision(armCollider, bodyCollider));
        // The arguments are reversed and Hand is a child of Arm, so this checks the colliders
        // below Arm as well.
        Assert.True(UnityEngine.Physics.GetIgnoreCollision(bodyCollider, handCollider));
    }
}
