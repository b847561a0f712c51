using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // Scene "2": the player hangs at (0, 0) until the first tap; each obstacle row has its star 1.5 below it.
        static void Tap()
        {
            GameObject camera = MainCamera<BoxCollider2D>(-7f);
            Add<TapModeCamera>(camera, ("deathClip", Clip()));
            ScoreText();

            GameObject player = Obj("Player");
            player.tag = "Player";
            player.AddComponent<SpriteRenderer>();
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<CircleCollider2D>().radius = 0.4f;
            Add<TapController>(player, ("particle", Particle()), ("screenFlash", Flash()), ("player", PlayerPrefab()), ("collectClip", Clip()),
                ("clickClip", Clip()), ("starParticle", Particle()), ("source", player.AddComponent<AudioSource>()), ("source2", player.AddComponent<AudioSource>()));

            Tile(Obj("Background"), Tile(GameObject.Prefab("Background"), null));

            // The first seven rows come from the first ten slots, whose stars stay on the player's line.
            GameObject[] kinds = { Row(Slide), Row(Sweep), Row(Closing), Row(Drift) };
            Add<TapModeLevel>(Obj("TapModeLevel"), ("obstacle", Enumerable.Range(0, 12).Select(i => kinds[i < 10 ? i % 3 : 3]).ToArray()));

            PlayPauseButtons();
            Obj("IntAd2").AddComponent<IntAd2>();
        }

        // A background tile that makes the next one above it (the prefab makes copies of itself).
        static GameObject Tile(GameObject tile, GameObject next)
        {
            tile.AddComponent<SpriteRenderer>();
            Add<BoxCollider2D>(tile, ("size", new Vector2(7.2f, 12.8f)), ("isTrigger", true));
            Add<TapModeBackground>(tile, ("background", next ?? tile));
            return tile;
        }

        static GameObject Row(System.Action<GameObject> enemies)
        {
            GameObject root = GameObject.Prefab("Obstacle");
            Star(root, 0f, -1.5f);
            enemies(root);
            root.AddComponent<TapObsDestroy>();
            return root;
        }

        static void Slide(GameObject root)
        {
            Add<ConstantMove>(Enemy(root, -2f, 0f, 1.2f), ("speed", 2f), ("distanceToMove", 3f));
            Add<ConstantMove>(Enemy(root, 1f, 0f, 1.2f), ("speed", 2f), ("distanceToMove", 3f));
        }

        static void Sweep(GameObject root) => Add<BackandForth>(Enemy(root, 0f, 0f, 1.4f), ("pos", 1.5f), ("speed", 2.5f));

        static void Drift(GameObject root)
        {
            Add<MovingStar>(Star(root), ("leftPos", -1.5f), ("rightPos", 1.5f), ("speed", 2f));
            Enemy(root, -2.5f, 0f);
            Enemy(root, 2.5f, 0f);
        }

        // Scene "3": the player climbs from (0, 0) toward a target far above; its colliders are its wings, one unit to each side.
        static void Dodge()
        {
            GameObject camera = MainCamera<EdgeCollider2D>(-7f);
            Add<TapModeCamera>(camera, ("deathClip", Clip()));
            ScoreText();

            GameObject player = Obj("Player");
            player.tag = "Player";
            player.AddComponent<Rigidbody2D>().isKinematic = true;
            player.AddComponent<AudioSource>();
            foreach (float x in new[] { -1f, 1f })
            {
                GameObject wing = Obj("Wing", player, x, 0f);
                wing.AddComponent<SpriteRenderer>();
                wing.AddComponent<CircleCollider2D>().radius = 0.3f;
            }
            Add<DodgeController>(player, ("target", Obj("Target", null, 0f, 10000f)), ("particle", Particle()), ("screenFlash", Flash()),
                ("starParticle", Particle()), ("rotateSpeed", 180f), ("player", PlayerPrefab()), ("collectClip", Clip()));

            GameObject[] kinds = { Gate(1.3f), Gate(-1.3f), Gate(1.3f, -1.3f) };
            Add<DodgeLevel>(Obj("DodgeLevel"), ("obstacle", new[] { kinds[2], kinds[0], kinds[1], kinds[2] }));

            PlayPauseButtons();
            Obj("IntAd3").AddComponent<IntAd3>();
        }

        // Enemies at these x that an upright player's wings meet and a tilted one's pass, with a star before them.
        static GameObject Gate(params float[] xs)
        {
            GameObject root = GameObject.Prefab("Gate");
            Star(root, 0.7f, -1.5f);
            foreach (float x in xs)
                Enemy(root, x, 0f, 0.4f);
            root.AddComponent<DodgeObsDestroy>();
            return root;
        }
    }
}
