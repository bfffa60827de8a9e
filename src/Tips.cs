/*
 * Picks a random tip at start and shows its six lines, in Japanese or English by system language,
 * on the text_text meshes, then slides this object up from 100 units below TipsPosition along a
 * Bezier curve and stops. The two tables hold the same tips in the same order, each row a heading
 * followed by five lines, with empty strings for blank lines.
 */
using UnityEngine;

public class Tips : MonoBehaviour {

	Bezier myBezier;
	float t = 0f;
	public GameObject TipsPosition;
	private bool move_end;
	/// <summary>
	/// Random.Range with int arguments excludes this bound, so rnd runs from 0 to 11.
	/// </summary>
	private int TipsNum = 12;
	public TextMesh[] text_text;
	private string language;
	public SoundManager sound_manager;
	public TitleBase title_base;
	string[,] tips_text_japanese = new string[,]{
		{"Tips その1","チョークは使い","すぎるとすぐに","なくなっちゃうぞ。","慎重に使おう！",""},
		{"Tips その2","星をたくさん","集めるとスコア","が高くなるぞ！","出来るだけ集め","よう！"},
		{"Tips その3","スコアは5つまで","ランキングに記録","されるぞ。","確認してみよう！",""},
		{"Tips その4","移動スピードは","距離を進むほど","上がってくるぞ。","スピードに慣れよう！",""},
		{"Tips その5","大砲を使うと一気に","距離を稼げるぞ。","見つけたら入って","みよう！",""},
		{"Tips その6","大砲か羽根を","使った後は少しの","時間だけ無敵に","なるぞ！","駆け抜けろ！"},
		{"Tips その7","マグネットを使うと","取れない位置の","星も集めれるぞ！","活用しよう！",""},
		{"Tips その8","最長記録の位置に","旗が立つぞ！","記録更新目指して","頑張ろう！",""},
		{"Tips その9","上のサウンド設定","から、オン/オフ","を切り替えれるぞ！","",""},
		{"Tips その10","わからない事は","ヘルプを確認し","よう！","左上のボタンから","見られるぞ！"},
		{"Tips その11","最高速度もスコアに","関係するぞ！","加速して高スコアを","狙え！",""},
		{"Tips その12","ワールドランキング","が見られるぞ！","チョークを極めて","世界の頂点を","目指せ！"},
		{"Tips その13","かっとばしたいときは","爽快モードで","遊んでみよう！","最速を目指せ！！",""},
	};
	string[,] tips_text_english = new string[,]{
		{"①Tips","Don't over use","the chalk! Try","to Conserve the","chalk as much","as you can!"},
		{"②Tips","More stars,","the higher score.","Collect more","stars for higher","score!"},
		{"③Tips","Your top five","score will be","recorded.","Check it out!",""},
		{"④Tips","It speeds up","as you travel","more distance.","Lets get use to","the speed!"},
		{"⑤Tips","Use the cannon","to gain more","distance.","",""},
		{"⑥Tips","Become invincible","for a short Peri","od of time after","using feather or","cannon."},
		{"⑦Tips","Magnet item can","help you get","the stars you","normally can't","reach!"},
		{"⑧Tips","You can find a","flag at your","Personal record","point.",""},
		{"⑨Tips","Turn On/Off","the sound from","setting option.","",""},
		{"⑩Tips","Check out the","option on the","top-left button","if you're having","problems."},
		{"⑪Tips","Top speed also","effects the","score. Speed up","and aim for high","score!"},
		{"⑫Tips","Check out the","world ranking","list.","Master the use","of chalk!"},
		{"⑬Tips","If you want to ","speeding, In Ex","mode Let's play!","Aim the fastest!",""},
	};

	// Use this for initialization
	void Start () {
		language = Application.systemLanguage.ToString();
		int rnd = Random.Range(0,TipsNum);
		// text_text needs at least six entries, one per column; each is set to dark gray at full
		// alpha.
		for( int i = 0; i < 6; i++ ){
			text_text[i].renderer.material.color = new Color(0.2f,0.2f,0.2f,1.0f);
			if( language == "Japanese" ){
				text_text[i].text = tips_text_japanese[rnd,i];
			} else {
				text_text[i].text = tips_text_english[rnd,i];
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( !move_end ){
			Vector3 start_pos = TipsPosition.transform.position;
			start_pos.y -= 100f;
			myBezier = new Bezier( start_pos , Vector3.right * 30, Vector3.right * 30, TipsPosition.transform.position );
			Vector3 pos = myBezier.GetPointAtTime(t);

			transform.position = pos;
			
			// t grows 0.05 per frame, about 20 frames; the frame that finds t at 1 or above has
			// already placed the object at that t, then clamps and sets move_end so later frames
			// leave the position alone.
			if( t < 1.0f ) {
				t += 0.05f;
			} else {
				t = 1.0f;
				move_end = true;
			}
		}
	}
}
