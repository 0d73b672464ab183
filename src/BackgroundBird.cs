/*
 * Flies a background bird sprite sideways at a constant pace while gravity pulls it down, and
 * makes it flap at random more often the further it has dropped below its reference height. Each
 * frame it may flap, moves, tilts to match vertical speed, and steps a three-frame wing animation.
 * The Set methods let a spawner place, size and orient the bird after creation.
 */
using UnityEngine;

public class BackgroundBird : MonoBehaviour
{
    public Sprite noFlap;
    public Sprite wingsUp;
    public Sprite wingsDown;

    public float speed = 1f;
    public float gravity = 9.8f;
    public float tiltScale = 0.5f;
    public float fallDistance = 1f;
    public float flapStrength = 3f;

    int flapState = 0;

    private float initialHeight;
    private float direction;
    private float scale;
    private Vector2 velocity = Vector2.zero;
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start() {
        scale = transform.localScale.y;
        direction = Mathf.Sign(transform.localScale.x);
        initialHeight = transform.position.y;
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = noFlap;
    }

    // Update is called once per frame
    void Update() {
        MaybeFlap();

        // Horizontal speed is recomputed every frame and scaled, so smaller birds move slower;
        // vertical velocity instead builds up under gravity.
        velocity.x = direction * speed * scale;
        velocity.y -= gravity * Time.deltaTime;

        transform.Translate(velocity * Time.deltaTime);

        // from BasicFlying on https://unity.com/how-to/2d-flying-and-flapping-game-mechanics
        transform.localEulerAngles = new Vector3(0, 0, direction * Mathf.Rad2Deg * Mathf.Atan(velocity.y * tiltScale));

        // A flap shows wings up, then wings down, then rest on three consecutive frames, ending at
        // state 0.
        if (flapState == 1) {
            spriteRenderer.sprite = wingsUp;
            flapState = 2;
        } else if (flapState == 2) {
            spriteRenderer.sprite = wingsDown;
            flapState = 3;
        } else if (flapState == 3) {
            spriteRenderer.sprite = noFlap;
            flapState = 0;
        }
    }

    void MaybeFlap() {
        // Flap chance per frame is the drop below initialHeight divided by fallDistance: at or
        // above that height it is never taken, and with fallDistance 1 a bird 0.5 below flaps
        // about half the time.
        if (Random.value < (initialHeight - transform.position.y) / fallDistance) {
            velocity.y = flapStrength;
            flapState = 1;
        }
    }

    public void SetScale(float scale) {
        this.scale = scale;
        // The x scale carries the direction's sign, so the sprite is mirrored for leftward flight.
        transform.localScale = new Vector3(direction * scale, scale, scale);
    }

    /* positive is right, negative is left */
    public void SetDirection(float direction) {
        this.direction = Mathf.Sign(direction);
        transform.localScale = new Vector3(this.direction * scale, scale, scale);
    }

    public float GetDirection() {
        return direction;
    }

    public void SetPos(float height, float depth) {
        // Resetting initialHeight moves the height the flapping keeps the bird near.
        initialHeight = height;
        transform.position = new Vector3(transform.position.x, height, depth);
    }
}
