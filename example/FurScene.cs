using UnityEngine;
using UnityEngine.UI;

// The fur demo: tips with a fur material each on the torus (Tips, ImperialFurPhysics), grass with two materials,
// FurDemo's two buttons, a wall pushing a ball that touches it (WallForce), the gyro camera (TestCUI), a ball
// going back and forth between two points (Pinpang) and FullScreen.
public static class FurScene
{
    public static void Register()
    {
        Engine.RegisterScene("Fur", () =>
        {
            Transform canvas = Build.Obj("Canvas").transform;
            MeshRenderer torus = Build.Add<MeshRenderer>("Torus");
            Tips tips = Build.Add<Tips>("Tips");
            tips.tip = new Text[3];
            tips.mat = new Material[3];
            for (int i = 0; i < 3; i++)
            {
                tips.tip[i] = Build.Text("Tip" + i, canvas, "Tip " + i);
                tips.mat[i] = Mat("Fur" + i);
            }
            torus.material = tips.mat[0];
            tips.torus = torus;
            tips.wind = torus.gameObject.AddComponent<ImperialFurPhysics>();

            Grass grass = Build.Add<Grass>("Grass");
            grass.mats = new[] { Mat("Grass0"), Mat("Grass1") };
            grass.gameObject.AddComponent<MeshRenderer>().material = grass.mats[0];

            FurDemo demo = Build.Add<FurDemo>("FurDemo");
            Build.Button("Physics", canvas, demo.HandlePhysics);
            Build.Button("LOD", canvas, demo.HandleLOD);

            Build.Add<SphereCollider>("Wall").gameObject.AddComponent<WallForce>();
            GameObject ball = Build.Obj("Ball", null, typeof(SphereCollider), typeof(Rigidbody));
            ball.transform.position = new Vector3(0, 0.9f, 0);

            Camera camera = Build.Add<Camera>("Camera");
            camera.gameObject.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 1, -10);
            camera.gameObject.AddComponent<TestCUI>();

            Pinpang pinpang = Build.Add<Pinpang>("Pinpang");
            pinpang.startPoint = Build.Obj("StartPoint").transform;
            pinpang.endPoint = Build.Obj("EndPoint").transform;
            pinpang.startPoint.position = new Vector3(-5, -3, 0);
            pinpang.endPoint.position = new Vector3(5, -3, 0);
            pinpang.transform.position = pinpang.startPoint.position;

            Build.Add<FullScreen>("FullScreen");
        });
    }

    static Material Mat(string name)
    {
        return new Material { name = name };
    }
}
