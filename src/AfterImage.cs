/*
 * Leaves a fading trail behind this object, drawing on a pool of 70 objects. Play starts a loop
 * that runs for the given duration. About every interval seconds it takes a pooled object and
 * gives it a random sprite, this position shifted by up to rand on each axis, and this rotation.
 * It then starts FadeOut on it, which lowers alpha to zero over fadeOutSpan, deactivates the
 * object and restores its color for reuse.
 */
using System.Collections;
using UnityEngine;

public class AfterImage : ObjectPool
{
    public float rand;
    public Sprite[] sprites;
    public float interval;
    public float fadeOutSpan;

    protected override void Awake()
    {
        initialAmount = 70;
        base.Awake();
    }

    public void Play(float during)
    {
        StartCoroutine(Coroutine(during));
    }

    IEnumerator Coroutine(float during)
    {
        float srcTime = Time.time;
        float dstTime = srcTime + during;

        float atImage = Time.time;

        while (Time.time < dstTime)
        {
            // At most one image spawns per frame, so an interval shorter than a frame still gives
            // one image per frame.
            if (atImage + interval < Time.time)
            {
                var spriteRenderer = GetPooledObject().GetComponent<SpriteRenderer>();

                // PartsからRandomな画像を選択
                spriteRenderer.sprite = sprites[Random.Range(0, sprites.Length)];

                //同じ座標に生成
                spriteRenderer.transform.position = this.transform.position;
                // ランダムに座標をずらす
                float x = Random.Range(-rand, rand);
                float y = Random.Range(-rand, rand);
                spriteRenderer.transform.position += new Vector3(x, y);
                // 同じ角度に生成
                spriteRenderer.transform.rotation = this.transform.rotation;
                //ゴーストをアクティブ化
                spriteRenderer.gameObject.SetActive(true);

                StartCoroutine(FadeOut(spriteRenderer));

                atImage = Time.time;
            }

            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator FadeOut(SpriteRenderer spriteRenderer)
    {
        float srcTime = Time.time;
        float dstTime = srcTime + fadeOutSpan;

        var origin = spriteRenderer.color;
        var endColor = new Color(origin.r, origin.g, origin.b, 0);

        while (Time.time < dstTime)
        {
            yield return new WaitForEndOfFrame();

            var rate = Mathf.InverseLerp(srcTime, dstTime, Time.time);
            var color = Color.Lerp(origin, endColor, rate);
            spriteRenderer.color = color;
        }

        spriteRenderer.color = endColor;
        spriteRenderer.gameObject.SetActive(false);
        // The color is restored after deactivation so the next use of this pooled renderer starts
        // opaque.
        spriteRenderer.color = origin;
    }
}
