// The host's part, standing in for the Unity player: plays the level a line of standard input at a time
// and prints after each line what the screen shows
using System;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

// Numbers print and parse with a dot, whatever the machine's culture.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Level.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
    Level.Play(line);
    HealthManager health = Level.player.GetComponent<HealthManager>();
    // The first active gun in the list; it is null, shown as none, before any pickup.
    GameObject weapon = Level.player.GetComponent<WeaponInventory>().weaponList.Find(w => w.activeSelf);
    // Looked up afresh for each line: a killed enemy is gone, and a restart builds new objects.
    EnemyHealth enemy = Object.FindFirstObjectByType<EnemyHealth>();
    Enemy2Health boss = Object.FindFirstObjectByType<Enemy2Health>();
    Console.WriteLine($"t={Time.time:F2} pos={Level.player.transform.position} health={health.currentHealth:0.#} deaths={health.deathCount}"
        + $" weapon={weapon?.tag ?? "none"} crosshair={(Object.FindFirstObjectByType<CrosshairManager>().crosshairImage.enabled ? "on" : "off")}"
        + $" enemy={(enemy == null ? "gone" : enemy.health)} boss={(boss == null ? "gone" : boss.health)}");
}
