// The engine's part, for the start and the tests alike: builds the scene, sets what the inspector
// would, and steps frames in the engine's order.
using System;
using UnityEngine;

public class Scene
{
    public Transform helicopter, model;
    public heli_land land;
    public PropellerRotate rotor;
    public heliSmoke smoke;
    public helileaves leaves;
    public Control control;
    public UberFollow follow;
    /// <summary>
    /// The chosen script's FixedUpdate, so Step drives either flight script the same way.
    /// </summary>
    readonly Action fly;
    /// <summary>
    /// Whether the body touched the ground on the last frame, so OnCollisionEnter fires once per
    /// touchdown rather than on every frame of contact.
    /// </summary>
    bool grounded;

    public Scene(bool keyboard)
    {
        // A 1920 by 1080 screen puts Control's pad centres at x 480 and 1440, with y 540.
        Screen.width = 1920;
        Screen.height = 1080;
        // 0.02 seconds a frame means 50 frames to a second.
        Time.deltaTime = 0.02f;
        Time.time = 0;
        GameObject heli = new GameObject("Helicopter");
        helicopter = heli.transform;
        land = heli.AddComponent<heli_land>();
        // heli_land reaches this body through its rigidbody property, which looks it up by type
        // name on the same object.
        heli.AddComponent<Rigidbody>();
        model = Child("Model", helicopter).transform;
        GameObject propeller = Child("Propeller", model);
        propeller.transform.localPosition = new Vector3(0, 1, 0);
        rotor = propeller.AddComponent<PropellerRotate>();
        rotor.angleRotationSpeed = 1000;
        GameObject smoker = Child("Smoke", helicopter);
        // Each emitter sits on the same object as its script, because particleEmitter only
        // searches the component's own GameObject.
        smoker.AddComponent<ParticleEmitter>();
        smoke = smoker.AddComponent<heliSmoke>();
        GameObject leafer = Child("Leaves", helicopter);
        leafer.AddComponent<ParticleEmitter>();
        leaves = leafer.AddComponent<helileaves>();
        control = new GameObject("GUI").AddComponent<Control>();
        if (keyboard)
        {
            HelicopterKeyboardFlight flight = heli.AddComponent<HelicopterKeyboardFlight>();
            flight.heliModel = model;
            fly = flight.FixedUpdate;
        }
        else
        {
            HelicopterMouseFlight flight = heli.AddComponent<HelicopterMouseFlight>();
            flight.heliModel = model.gameObject;
            flight.Heli_land = land;
            // Awake is called by hand once its fields are set, because nothing else here would
            // call it.
            flight.Awake();
            fly = flight.FixedUpdate;
        }
        GameObject camera = new GameObject("Camera");
        camera.transform.localPosition = new Vector3(2, 4, -8);
        follow = camera.AddComponent<UberFollow>();
        follow.SetCameraTarget(helicopter);
        // The Start calls come last, after every part and field exists, as the engine runs them
        // before the first frame.
        follow.Start();
        land.Start();
        smoke.Start();
        leaves.Start();
    }

    static GameObject Child(string name, Transform parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }

    public void Step(int frames, float mouseX, float mouseY, bool button, params string[] keys)
    {
        // The input holds unchanged for every frame of the step.
        Input.mousePosition = new Vector3(mouseX, mouseY, 0);
        Input.mouseButtons[0] = button;
        Input.keys = keys;
        for (int i = 0; i < frames; i++)
        {
            // The clock moves before anything runs, so after 10 frames every script reads
            // Time.time as 0.2.
            Time.time += Time.deltaTime;
            fly();
            // The engine skips a disabled behaviour.
            if (follow.enabled) follow.FixedUpdate();
            // The ground at y = 0 stops a body that physics moves, and a kinematic one passes through;
            // contact begins on the frame it reaches it.
            bool contact = helicopter.position.y <= 0 && !land.rigidbody.isKinematic;
            // Contact pins the body to y 0, so physics never leaves it below the ground.
            if (contact) helicopter.position = new Vector3(helicopter.position.x, 0, helicopter.position.z);
            if (contact && !grounded) land.OnCollisionEnter(new Collision());
            grounded = contact;
            // Control reads the cursor after the flight script has run, so the flight only sees a
            // stick on the next frame.
            control.Update();
            smoke.Update();
            leaves.Update();
            rotor.LateUpdate();
        }
    }

    public override string ToString()
    {
        // The tilt is read from the model's world rotation, so it includes the helicopter's yaw.
        Vector3 tilt = model.rotation.eulerAngles;
        ParticleEmitter smoker = smoke.particleEmitter, leafer = leaves.particleEmitter;
        return $"t={Time.time:F2} position={helicopter.position} yaw={helicopter.rotation.eulerAngles.y:F1}"
            + $" bank={tilt.z:F1} pitch={tilt.x:F1} hit={land.hit} gravity={land.rigidbody.useGravity}"
            + $" camera={follow.transform.position} propeller={rotor.transform.localRotation.eulerAngles.y:F1}"
            + $" smoke={smoker.minEmission:F1}..{smoker.maxEmission:F1} leaves={leafer.minEmission:F1}..{leafer.maxEmission:F1}";
    }
}
