// Stand-in for the Unity player's window and speakers: prints what a player would see and hear
// (UI graphics on enabled canvases, sounds playing, the camera, game and player state).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Host
{
    /// <summary>
    /// Builds a plain-text snapshot from live engine and game objects on every call; nothing is
    /// cached between calls.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// Describe already ends every line with a newline, so Write avoids a blank line after the
        /// snapshot.
        /// </summary>
        public static void Print()
        {
            Console.Write(Describe());
        }

        public static string Describe()
        {
            StringBuilder sb = new StringBuilder();
            // Lines come in a fixed order: header, state, optional player, camera, indented ui
            // lines, sound (never left out), playing videos, then effects only when there are any.
            sb.AppendLine("== screen: time " + F(Time.time) + " s, timeScale " + F(Time.timeScale) + " ==");
            sb.AppendLine("state: " + GameState());
            // PlayerLine gives null when there is no GameController or no player controller, and
            // then the player line is left out.
            string player = PlayerLine();
            if (player != null) sb.AppendLine("player: " + player);
            sb.AppendLine("camera: " + CameraLine());
            foreach (string ui in UILines()) sb.AppendLine("  ui " + ui);
            List<string> sounds = SoundLines();
            sb.AppendLine("sound: " + (sounds.Count == 0 ? "(silence)" : string.Join("; ", sounds)));
            foreach (VideoPlayer video in Engine.Live<VideoPlayer>())
            {
                if (video.isPlaying) sb.AppendLine("video: " + video.gameObject.name + " (playing)");
            }
            List<string> effects = EffectLines();
            if (effects.Count > 0) sb.AppendLine("effects: " + string.Join("; ", effects));
            return sb.ToString();
        }

        /// <summary>
        /// Three outcomes: no GameController, no state machine or current state, or the class name
        /// of the current state object.
        /// </summary>
        static string GameState()
        {
            GameController gc = GameController.Instance;
            if (gc == null) return "(no GameController)";
            if (gc.state == null || gc.state.CurrentState == null) return "(none)";
            return gc.state.CurrentState.GetType().Name;
        }

        static string PlayerLine()
        {
            GameController gc = GameController.Instance;
            if (gc == null || gc.pc == null) return null;
            PlayerController pc = gc.pc;
            // An inactive player object reports just "off", without movement, stats or weapon.
            if (!pc.gameObject.activeInHierarchy) return "off";

            StringBuilder sb = new StringBuilder();
            // A missing state machine or current state reads "(none)".
            string moveState = pc.movement != null && pc.movement.CurrentState != null ? pc.movement.CurrentState.GetType().Name : "(none)";
            sb.Append(moveState + " at " + V(pc.transform.position) + " scene " + pc.gameObject.scene.name);
            if (pc.stats != null)
            {
                // Health values are printed as they are; shields and energy go through F and show
                // at most two decimals.
                sb.Append(" | health " + pc.stats.CurrentHealth + "/" + pc.stats.MaxHealth
                    + " shields " + F(pc.stats.CurrentShields) + " energy " + F(pc.stats.CurrentEnergy));
            }
            if (pc.inventory != null && pc.inventory.currentWeapon != null)
            {
                BaseWeapon w = pc.inventory.currentWeapon;
                // A weapon whose own object is inactive shows "put away" instead of its state, but
                // its transforms are still printed.
                sb.Append(" | weapon " + w.type + " (" + (w.gameObject.activeSelf ? w.currentState.ToString() : "put away") + ")");
                sb.Append(" held at " + V(w.transform.localPosition) + " turned " + V(w.transform.localEulerAngles));
                // The mesh child is what bobs; the root carries sway and recoil.
                sb.Append(" mesh at " + V(w.mesh.localPosition) + " turned " + V(w.mesh.localEulerAngles));
                LineRenderer path = w.GetComponentInChildren<LineRenderer>();
                // The path count appears only for an enabled LineRenderer with at least one point.
                if (path != null && path.enabled && path.positionCount > 0) sb.Append(" path " + path.positionCount + " points");
                // Reserve ammo is read from inventory.ammo at the enum's integer value, so that
                // array must follow AmmoTypes order; None skips the ammo part.
                if (w.ammoType != AmmoType.AmmoTypes.None)
                {
                    sb.Append(" ammo " + w.currentAmmoInMag + " | " + pc.inventory.ammo[(int)w.ammoType].currentAmmo + " " + w.ammoType);
                }
            }
            return sb.ToString();
        }

        static string CameraLine()
        {
            Camera cam = Camera.main;
            if (cam == null) return "(no main camera)";
            return cam.gameObject.name + " at " + V(cam.transform.position) + " facing " + V(cam.transform.eulerAngles);
        }

        /// <summary>Each enabled Text / TextMeshProUGUI / Image on an active object under enabled canvases.</summary>
        static IEnumerable<string> UILines()
        {
            // Only Text, TextMeshProUGUI and Image produce lines; other Graphics, empty text and
            // invisible images give nothing. An Image with sprite Bar at fill 0.5 and alpha 1
            // gives "Name [Bar fill 0.5]".
            foreach (Graphic g in InDrawOrder())
            {
                if (!g.enabled || !g.gameObject.activeInHierarchy || !OnEnabledCanvas(g.transform)) continue;
                string name = g.gameObject.name;
                if (g is Text text)
                {
                    if (!string.IsNullOrEmpty(text.text)) yield return name + ": \"" + text.text + "\"";
                }
                else if (g is TextMeshProUGUI tmp)
                {
                    if (!string.IsNullOrEmpty(tmp.text)) yield return name + ": \"" + tmp.text + "\"";
                }
                else if (g is Image image)
                {
                    if (image.color.a <= 0f) continue; // fully transparent: nothing to see
                    string line = name + " [" + (image.sprite != null ? image.sprite.name : "no sprite");
                    if (image.fillAmount < 1f) line += " fill " + F(image.fillAmount);
                    if (image.color.a < 1f) line += " alpha " + F(image.color.a);
                    yield return line + "]";
                }
            }
        }

        /// <summary>Graphics as Unity draws them: in hierarchy order (a reused pooled entry moves with its place), not in creation order.</summary>
        static IEnumerable<Graphic> InDrawOrder()
        {
            List<Transform> roots = new List<Transform>();
            // Each distinct root is kept once, in the order its first graphic is met, so no
            // graphic is yielded twice.
            foreach (Graphic g in Engine.Live<Graphic>()) if (!roots.Contains(g.transform.root)) roots.Add(g.transform.root);
            foreach (Transform root in roots) foreach (Graphic g in root.GetComponentsInChildren<Graphic>()) yield return g;
        }

        static bool OnEnabledCanvas(Transform t)
        {
            // True only if at least one Canvas lies on the path to the root and none is disabled;
            // a graphic under no canvas gives false, as does an enabled child canvas under a
            // disabled root canvas.
            bool found = false;
            for (; t != null; t = t.parent)
            {
                Canvas canvas = t.GetComponent<Canvas>();
                if (canvas == null) continue;
                if (!canvas.enabled) return false;
                found = true;
            }
            return found;
        }

        /// <summary>Every sound a player would hear now: sources playing, one-shots and clips at points.</summary>
        static List<string> SoundLines()
        {
            List<string> lines = new List<string>();
            foreach (AudioSource.Sound sound in AudioSource.Audible())
            {
                // Each sound's text comes from its own ToString; one-shots get a prefix to tell
                // them from playing sources.
                lines.Add((sound.oneShot ? "one-shot " : "") + sound);
            }
            return lines;
        }

        /// <summary>Particle effects (impacts, explosions) and live shells and casings in the world, by object name and count.</summary>
        static List<string> EffectLines()
        {
            // A sorted map keeps the output in name order whatever the creation order; two root
            // objects named Explosion give "Explosion x2".
            SortedDictionary<string, int> counts = new SortedDictionary<string, int>();
            foreach (Component c in Engine.Live<Component>())
            {
                // Only active root objects count, so a particle system or shell parented under
                // another object is left out.
                if (!(c is ParticleSystem || c is Shell) || !c.gameObject.activeInHierarchy || c.transform.parent != null) continue;
                // For a new name TryGetValue leaves n at 0, so the first one stores 1.
                counts.TryGetValue(c.gameObject.name, out int n);
                counts[c.gameObject.name] = n + 1;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in counts) lines.Add(kv.Key + " x" + kv.Value);
            return lines;
        }

        static string F(float f)
        {
            // Rounds to at most two decimals without trailing zeros, always with a dot: 2 gives
            // "2", 1.5 gives "1.5"; -0.004 rounds to "-0", which becomes "0".
            string s = f.ToString("0.##", CultureInfo.InvariantCulture);
            return s == "-0" ? "0" : s;
        }

        static string V(Vector3 v)
        {
            // Each component goes through F, so (1.234, 0, -0.001) prints as "(1.23, 0, 0)".
            return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")";
        }
    }
}
