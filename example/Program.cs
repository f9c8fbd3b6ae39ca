// The start: does the engine's part with the stand-in in stubs/UnityEngine (builds a scene, sets
// the fields a scene would, sends Awake, FixedUpdate and OnClick) and prints what each component did.
using System;
using System.Linq;
using UnityEngine;
using UnitySharedLibrary.Global;
using UnitySharedLibrary.Index;
using UnitySharedLibrary.Ngui;
using UnitySharedLibrary.Physics;

namespace Example
{
    /// <summary>
    /// An empty subclass: everything Manager.Instance does comes from Singleton&lt;Manager&gt;.
    /// </summary>
    class Manager : Singleton<Manager> { }

    class Program
    {
        static void Main()
        {
            var list = new GameObject("List");
            // The children are attached in the order 2, 0, X, 1, and ItemX has no number after the
            // prefix. The printed list therefore shows the order the wrapper builds, not the order
            // of attachment.
            foreach (var name in new[] { "Item2", "Item0", "ItemX", "Item1" })
                new GameObject(name).transform.parent = list.transform;
            // The stub's AddComponent sends no Awake, so Prefix is in place before Awake runs two
            // lines down.
            var wrapper = list.AddComponent<IndexedWrapper>();
            wrapper.Prefix = "Item";
            // SendMessage reaches only List's own components, not those of its children.
            list.SendMessage("Awake");
            Console.WriteLine("IndexedWrapper order: " + string.Join(", ", wrapper.Transforms.Select(t => t.name)));

            var manager = new GameObject("Manager").AddComponent<Manager>();
            Console.WriteLine("Singleton found the manager: " + (Manager.Instance == manager));

            Application.platform = RuntimePlatform.Android;
            var device = new GameObject("Device");
            // The full name is needed because, with using UnityEngine, a plain Gyroscope would
            // mean the stub's UnityEngine.Gyroscope, which is the type of Input.gyro.
            var gyroscope = device.AddComponent<UnitySharedLibrary.Multiplatform.Gyroscope>();
            device.SendMessage("Awake");
            foreach (var x in new[] { 2f, 3f, -1f })
            {
                // Input.gyro is one static object, so each pass overwrites the rate that the next
                // FixedUpdate reads. The tests expect two steps at x = 2 and y = 5 to give Roll
                // -4, RollNormalized -0.04 and RotationRateY 5. Here x also sums to 4.
                Input.gyro.rotationRateUnbiased = new Vector3(x, 5, 0);
                device.SendMessage("FixedUpdate");
            }
            Console.WriteLine("Gyroscope Roll: {0}, RollNormalized: {1}, RotationRateY: {2}",
                gyroscope.Roll, gyroscope.RollNormalized, gyroscope.RotationRateY);
            // The tests expect Roll to read 0 after Reset.
            gyroscope.Reset();
            Console.WriteLine("Gyroscope Roll after Reset: " + gyroscope.Roll);

            var simple = new GameObject("SimpleButton");
            // The handler is subscribed before OnClick is sent. SendMessage finds OnClick by name
            // through reflection, even when the method is not public.
            simple.AddComponent<NguiSimpleButton>().ButtonClicked += () => Console.WriteLine("NguiSimpleButton: subscriber ran");
            simple.SendMessage("OnClick");

            var toggle = new GameObject("ToggleButton");
            var panel = new GameObject("Panel");
            toggle.AddComponent<NguiToggleButton>().ObjectToToggle = panel;
            // Every stub GameObject starts active, and the tests expect each click to flip the
            // panel's activeSelf, so this prints False and then True.
            for (int i = 0; i < 2; i++)
            {
                toggle.SendMessage("OnClick");
                Console.WriteLine("NguiToggleButton: Panel active " + panel.activeSelf);
            }

            var body = new GameObject("Body");
            var bodyCollider = body.AddComponent<Collider>();
            var arm = new GameObject("Arm");
            var armCollider = arm.AddComponent<Collider>();
            // The Rigidbody is added to Body and assigned to the joint in one expression. The
            // joint must be connected before Arm gets Awake below.
            arm.AddComponent<ConfigurableJoint>().connectedBody = body.AddComponent<Rigidbody>();
            arm.AddComponent<DisableJointRigidbodyCollisions>();
            arm.SendMessage("Awake");
            // The stub records both orders of each ignored pair, so swapping the arguments gives
            // the same answer.
            Console.WriteLine("DisableJointRigidbodyCollisions: Arm and Body collisions ignored " +
                UnityEngine.Physics.GetIgnoreCollision(armCollider, bodyCollider));
        }
    }
}
