using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // Scene "1": the ball on its holder at (0, -3), the first star at (0, 1), walls on the layer "Wall".
        static void Sling()
        {
            GameObject camera = MainCamera<EdgeCollider2D>(-6.6f);
            Add<CameraController>(camera, ("deathClip", Clip()));
            Add<ResolutionSettings>(camera, ("targetWidth", 720), ("pixelsToUnits", 100f));
            Obj("camPos");
            ScoreText();

            GameObject holder = GameObject.Prefab("Holder");
            holder.tag = "Holder";
            holder.AddComponent<SpriteRenderer>();
            Add<CircleCollider2D>(holder, ("radius", 0.2f), ("isTrigger", true));
            holder.AddComponent<Rigidbody2D>().isKinematic = true;
            Add<HolderController>(holder, ("renderer", holder.AddComponent<LineRenderer>()));

            GameObject player = Obj("Player", null, 0f, -3f);
            player.tag = "Player";
            player.AddComponent<SpriteRenderer>();
            player.AddComponent<CircleCollider2D>();
            Add<Rigidbody2D>(player, ("isKinematic", true), ("gravityScale", 0f));
            player.AddComponent<SpringJoint2D>();
            player.AddComponent<AudioSource>();
            player.AddComponent<LineRenderer>();
            GameObject hitPoint = Obj("HitPoint");
            hitPoint.AddComponent<LineRenderer>();
            Add<Trajectory>(player, ("hitPoint", hitPoint));
            GameObject trail = GameObject.Prefab("Trail");
            trail.AddComponent<SpriteRenderer>();
            Add<TrailSettings>(trail, ("shrinkSpeed", 1f), ("delay", 0.05f));
            Add<PlayerController>(player, ("particle", Particle()), ("screenFlash", Flash()), ("collectClip", Clip()), ("holder", holder.transform),
                ("trail", trail));

            // Each wall's collider is switched on by WallController while aiming; a bumper under it bounces the ball in flight.
            int wall = LayerMask.NameToLayer("Wall");
            BoxCollider2D[] walls = new[] { -3.85f, 3.85f }.Select(x =>
            {
                GameObject side = Obj(x < 0 ? "LeftWall" : "RightWall", camera, x, 0f, 10f);
                side.tag = "Wall";
                side.layer = wall;
                side.AddComponent<Image>();
                Add<BoxCollider2D>(Obj("Bumper", side), ("size", new Vector2(0.5f, 14f)));
                return Add<BoxCollider2D>(side, ("size", new Vector2(0.5f, 14f)));
            }).ToArray();
            Add<WallController>(Obj("WallController"), ("col1", walls[0]), ("col2", walls[1]));
            Add<WallColor>(Obj("WallColor"), ("colors", new Color32[4]));
            Add<PlayerSpriteManager>(Obj("PlayerSpriteManager"), ("playerSprites", Enumerable.Range(0, 57).Select(i => new Sprite()).ToArray()));

            GameObject background = GameObject.Prefab("Background");
            background.AddComponent<SpriteRenderer>();
            Add<BoxCollider2D>(background, ("size", new Vector2(7.2f, 8.54f)), ("isTrigger", true));
            background.AddComponent<BackgroundDestroy>();
            GameObject[] kinds = { Obstacle(Rotating), Obstacle(Sweeping), Obstacle(Orbiting), Obstacle(Swinging), Obstacle(Wobbling),
                Obstacle(Closing), Obstacle(Breathing), Obstacle(Watching) };
            Add<LevelManager>(Obj("LevelManager"), ("obj", Enumerable.Range(0, 17).Select(i => kinds[i % kinds.Length]).ToArray()),
                ("firstObj", Star(null, 0f, 1f)), ("backGround", background));

            PlayPauseButtons();
            Obj("IntAd").AddComponent<IntAd>();
        }

        // A sling obstacle: a star in the middle and enemies that the star's ObstacleController clears once it is taken.
        static GameObject Obstacle(System.Action<GameObject> enemies)
        {
            GameObject root = GameObject.Prefab("Obstacle");
            GameObject star = Star(root);
            enemies(root);
            Add<ObstacleController>(root, ("star", star), ("particle", Particle()),
                ("objectToDestroy", Enumerable.Range(1, root.transform.childCount - 1).Select(i => root.transform.GetChild(i).gameObject).ToArray()));
            return root;
        }

        static void Rotating(GameObject root) => Pivot<RotatingObject>(root, 0f, ("rotationSpeed", 2f));
        static void Swinging(GameObject root) => Pivot<PatternRotate>(root, 0f, ("startSpeed", 1f), ("deltaDelay", 2f));
        static void Wobbling(GameObject root) => Pivot<RandomRotate>(root, 0f, ("rotationSpeed", 1.5f));
        static void Sweeping(GameObject root) => Add<BackandForth>(Enemy(root, 0f, -1.2f, 1.2f), ("pos", 2f), ("speed", 2f));
        static void Orbiting(GameObject root) =>
            Add<OrbitalMovement>(Enemy(root, 1.8f, 0f, 0.4f, 0.4f), ("radius1", 1.8f), ("radius2", 1.4f), ("timeToCompleteCircle", 4f), ("center", root));

        static void Closing(GameObject root)
        {
            Add<InOutObject>(Enemy(root, -2.5f, 0f), ("inPosX", -1f));
            Add<InOutObject>(Enemy(root, 2.5f, 0f), ("inPosX", 1f));
        }

        static void Breathing(GameObject root)
        {
            GameObject pivot = Obj("Pivot", root);
            Add<RotateMoveObject>(pivot, ("triangle", new[] { Enemy(pivot, 0f, 1f, 0.4f, 0.4f), Enemy(pivot, -1f, 0f, 0.4f, 0.4f),
                Enemy(pivot, 1f, 0f, 0.4f, 0.4f), Enemy(pivot, 0f, -1f, 0.4f, 0.4f) }));
        }

        static void Watching(GameObject root)
        {
            GameObject pivot = Obj("Pivot", root);
            Add<SmartRotate>(pivot, ("speed", 120f));
            Enemy(pivot, 1.4f, 0f, 1.6f);
        }
    }
}
