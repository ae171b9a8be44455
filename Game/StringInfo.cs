/*
 * Holds the game's Chinese user-facing text as public static string fields on one class, covering
 * buttons, toasts, dialogs, battle reports, shop, VIP, task, update and story screens. Many fields
 * are sentence fragments numbered _1, _2, _3 that read as one message only when joined in order
 * with values such as counts, costs or names placed between them. Several fragments carry
 * bracketed hex color tags that open in one field and close with [-] in the next, so the joining
 * order matters for the markup as well as the wording. The fields are neither const nor readonly,
 * so any code may reassign them at runtime, and the one method, getString, hands its argument back
 * unchanged.
 */
using UnityEngine;

/// <summary>
/// Has no instance members; every member is static, so the class is reached through its name and an
/// instance would add nothing.
/// </summary>
public class StringInfo 
{
	/// <summary>
	/// Static field initializers run once, before the class is first used; a value assigned later
	/// replaces the text for every reader from then on.
	/// </summary>
	public static string STR_NET_ERR = "您的网络不稳定，请检查之后，重新连接!";
	/// <summary>
	/// Button labels like this one put spaces between their two characters; the spaces are part of
	/// the text, so trimming or comparing these strings must keep them.
	/// </summary>
	public static string STR_CANCEL = "取  消";
	public static string STR_OK = "确  定";
	public static string STR_CONFIRM = "确  认";
	public static string STR_BACK = "返  回";
	public static string STR_AND = "和";
	/// <summary>
	/// With 5 cells and a price of 20 placed between the three parts, the joined text is
	/// 将解锁5格，需支付20钻石。, meaning that 5 cells will be unlocked for 20 diamonds.
	/// </summary>
	public static string STR_WILL_UNLOCK_1 = "将解锁" ;
	public static string STR_WILL_UNLOCK_2 = "格，需支付";
	public static string STR_WILL_UNLOCK_3 = "钻石。";
	public static string STR_SELL_OK = "卖出成功。";
	public static string STR_EXPIRETIME = "过期时间" ;
	public static string STR_DISCOUNT = "折";
	public static string STR_PURCHASE_OK = "购买成功";
	
	public static string STR_INPUT_NICKNAME = "请输入您的游戏昵称.";
	public static string STR_GET_AWARD_SUC = "领取奖励成功";
	
	public static string STR_CANPUTMAX = "请先删除原有的植物，才能放入新植物";
	public static string STR_BUILDING = "施工中...";
	public static string STR_RESETPLAYERARRAY_SUC = "设置阵型成功";
	
	/// <summary>
	/// Short bracketed tags that mark a skill as active (主) or passive (被); STR_SKILL_TYPE_1_1 and
	/// STR_SKILL_TYPE_1_2 hold longer forms of the same two labels.
	/// </summary>
	public static string STR_SKILL_TYPE_1 = "[主]";
	public static string STR_SKILL_TYPE_2 = "[被]";
	/// <summary>
	/// The first two parts put a literal square bracket on each side of a value and the third ends
	/// the sentence: "[" + name + "]库存为" + 3 + "." reads as the bracketed name followed by "stock
	/// is 3."
	/// </summary>
	public static string STR_SKILLBOOKSNUM_1 = "[";
	public static string STR_SKILLBOOKSNUM_2 = "]库存为";
	public static string STR_SKILLBOOKSNUM_3 = ".";
	public static string STR_CAN_NOT_FIND_SKILL_UPDATE_INFO = "该植物已达到最大等级.";
	

	public static string STR_SKILL_UNLOCK_SUC = "技能学习成功";
	public static string STR_SKILL_UPDATE_SUC = "技能升级成功";
	public static string STR_SKILL_EQUIP_SUC = "装备成功";
	
	/// <summary>
	/// 牛币 differs from the 金币 held in _STR_MONEY and used in the gold-mine texts, so the two coin
	/// words are separate strings.
	/// </summary>
	public static string STR_COIN = "牛币";
	public static string STR_DIAMOND = "钻石";
	
	public static string STR_PLANT_SKILL_UNLOCK = "技能解锁";
	
	/// <summary>
	/// Joined as "最近" + 10 + "条挑战纪录:" this reads "latest 10 challenge records:"; STR_EVENT_NUM_1
	/// and STR_EVENT_NUM_2 hold the same sentence with a green color tag around the number.
	/// </summary>
	public static string STR_LAST_EVENT_TITLE_1 = "最近";
	public static string STR_LAST_EVENT_TITLE_2 = "条挑战纪录:";
	
	public static string STR_SKILL_TYPE_1_1 = "【主动技能】";
	public static string STR_SKILL_TYPE_1_2 = "【被动技能】";
	public static string STR_VIP_ISNOTVIP = "您当前不是VIP";
	public static string STR_QUALITY_UP_SUC = "刷新品质成功";
	public static string GOLD_OPEN_FRIENDS_LEVEL_LIMIT_1 = "玩家等级";
	public static string GOLD_OPEN_FRIENDS_LEVEL_LIMIT_2 = "可开启";
	
	public static string STR_OPEN = "开启";
	public static string STR_GOLD_EXPLOIDING = "采集中";
	public static string STR_GOLD_BUILDING = "升级中";
	
	/// <summary>
	/// Each of the two lines is wrapped in its own green color tag closed by [-], and the text ends
	/// with a newline so whatever is appended after it starts on a new line.
	/// </summary>
	public static string STR_TAKE_INSTRUCTION = "[33cc33]临时保管物品3小时[-]\n[33cc33]请玩家及时领取[-]\n";
	/// <summary>
	/// Opens an orange color tag and leaves it unclosed; STR_TAKE_INSTRUCTION_3 begins with the
	/// matching [-], so a time value placed between the two is the only orange part.
	/// </summary>
	public static string STR_TAKE_INSTRUCTION_2 = "物品将于：[ff9900]";
	public static string STR_TAKE_INSTRUCTION_3 = "[-] 丢弃";
	
	public static string STR_LOADMORE = "加载更多"; 
	
	/// <summary>
	/// The count of 100 players is literal text and does not follow any ranking length set
	/// elsewhere.
	/// </summary>
	public static string STR_RANK_TIP_1 = "以上为前100名玩家，简直碉堡了！";
	public static string STR_NOT_RANKED = "未上榜";
	public static string STR_NO_RANK_INFO = "此排行榜无信息";
	public static string STR_NO_MORE_INFO = "无更多信息";
	
	public static string STR_ALERT_TITLE = "提示";
	public static string STR_NOMORE_TIP = "不再提醒";
	
	public static string STR_CATCH_TIP = "快使用精灵球解救它成为你的伙伴吧！";
	public static string STR_SUCCEED_TIP = "主人,请把你的菊花交给我,我一定会帮您保管的妥妥的!!!";
	
	public static string STR_HP = "生命";
	public static string STR_ATTACK = "攻击";
	public static string STR_DEFENCE = "防御";
	public static string STR_ARMOR = "破甲";
	public static string STR_CRIT = "暴击";
	
	public static string STR_CATCH_SUCCEED_TOAST_1 = "捕捉成功";
	public static string STR_CATCH_SUCCEED_TOAST_2 = "捕捉成功!该植物放入临时背包";
	public static string STR_CATCH_FAILED_TOAST = "捕捉失败";
	
	public static string STR_OWN = "你已经获得该植物";
	public static string STR_CATCH_SUCCEED_TIP_1 = "恭喜您解救了";
	public static string STR_CATCH_SUCCEED_TIP_2 = "品质的";
	
	public static string STR_ELF_BALL_PRIMARY = "【初级精灵球】";
	public static string STR_ELF_BALL_MIDDLE = "【中级精灵球】";
	public static string STR_ELF_BALL_ADVANCED = "【高级精灵球】";
	public static string STR_ELF_BALL_MASTER = "【大师级精灵球】";
	
	/// <summary>
	/// The three rate words run from ordinary (一般) through higher (较高) to very high (很高).
	/// </summary>
	public static string STR_RATE_1 = "一般";
	public static string STR_RATE_2 = "较高";
	public static string STR_RATE_3 = "很高";
	
	/// <summary>
	/// Same text as STR_DIAMOND but a separate field, so changing one leaves the other as it was.
	/// </summary>
	public static string _STR_DIAMOND = "钻石";
	/// <summary>
	/// Joined with a ball name between the first two parts, for example STR_ELF_BALL_PRIMARY, the
	/// result is 确定使用【初级精灵球】捕捉吗?, asking whether to use the primary ball to capture.
	/// </summary>
	public static string STR_CATCH_CONFIRM_1 = "确定使用";
	public static string STR_CATCH_CONFIRM_2 = "捕捉";
	public static string STR_CATCH_CONFIRM_3 = "吗?";
	/// <summary>
	/// The gap between the two parts takes the substitute payment, so the question reads as "you
	/// lack this item, use (payment) to rescue this plant?".
	/// </summary>
	public static string STR_CATCH_QBUY_CONFIRM_1 = "你没有该道具,是否使用";
	public static string STR_CATCH_QBUY_CONFIRM_2 = "来解救该植物？";
	
	public static string STR_RATE = "成功率：";
	/// <summary>
	/// 金币 here is the same coin word that the gold-mine upgrade and speed-up strings use.
	/// </summary>
	public static string _STR_MONEY = "金币";
	
	public static string STR_EVO_REQUIRE = "进化要求";
	public static string STR_EVO_START = "开始进化";
	public static string STR_MORE_EVO = "更高级进化";
	public static string STR_TOBE = "敬请期待";
	
	public static string STR_PLANT_LEVEL = "植物等级";
	
	public static string STR_EVO_FAILED_TOAST_1 = "获取进化信息失败";
	public static string STR_EVO_FAILED_TOAST_2 = "获取进化花费信息失败";
	public static string STR_EVO_FAILED_TOAST_3 = "获取进化植物信息失败";
	public static string STR_EVO_MAP_TITLE = "进化表";
	
	public static string STR_ARRAY = "阵型：";
	public static string STR_EFFECT = "效果：";
	public static string STR_ARRAY_CONFIRM = "出  战";
	
	public static string STR_RESET_SUC = "阵型重置成功";
	public static string STR_RESET_FAIL = "阵型重置失败";
	
	public static string STR_EXIT = "退  出";
	public static string STR_SAVE = "保  存";
	public static string STR_EXIT_ALERT_1 = "请选择植物之后再退出";
	public static string STR_EXIT_ALERT_2 = "是否保存当前植物阵型？";
	
	public static string STR_NONE = "无";
	
	public static string STR_REWARD_TITLE = "完成任务您将获得以下奖励：";
	public static string STR_TASK_PROCCESS = "任务进度：";
	public static string STR_CONTINUE = "点击继续";
	
	public static string STR_GET_TASK_FAIL = "获取任务信息失败";
	public static string STR_NO_TASK = "当前暂无任务信息";
	
	/// <summary>
	/// Each task tag carries its own color and closes it with [-], so the tags can be prefixed to a
	/// task name without recoloring it.
	/// </summary>
	public static string STR_TASK_MAIN = "[62ff00]【主线】[-]";
	public static string STR_TASK_BRANCH = "[fbc100]【支线】[-]";
	public static string STR_TASK_FRESHMAN = "[fb090a]【新手】[-]";
	public static string STR_TASK_ING = "[9bcd00]【进行中】[-]";
	public static string STR_TASK_DONE = "[0affcc]【已完成】[-]";
	
	public static string STR_ACCEPT = "接  受";
	public static string STR_SUBMIT = "完  成";
	public static string STR_TODO = "做任务";
	
	public static string STR_ACCEPT_SUC = "任务接受成功";
	public static string STR_SUBMIT_SUC = "任务提交成功";
	public static string STR_DEFAULT_DIALOG = "年轻人，你好，这里有大家委托你的任务。完成之后能获得大量的经验和物品奖励，记得常来看看。";
	
	public static string STR_CAN_NOT_DO_TASK = "关卡无法挑战，请先打通前面的关卡";
	
	/// <summary>
	/// Opens a green tag that STR_LEVELUP_TIP_2 closes right after 级; joined with 12 between them
	/// it reads 恭喜你升级到12级, then a line break, an encouragement line and 奖励： ready for the reward
	/// list.
	/// </summary>
	public static string STR_LEVELUP_TIP_1 = "恭喜你升级到[70ff07]";
	public static string STR_LEVELUP_TIP_2 = "级[-],\n再接再厉,拯救世界,非你莫属！\n奖励：";
	
	public static string STR_ERROR = "出错啦:(";
	public static string STR_QUALITY = "品质";
	public static string STR_APTITUDE = "资质";
	public static string STR_EXP = "经验";
	public static string STR_FREE_CONFIRM = "确定放生该植物吗？";
	
	public static string STR_FREE_SUC = "放生成功";
	public static string STR_RENAME_TITLE = "改名";
	/// <summary>
	/// The 12-character limit and the cost of 50 diamonds are literal text inside this string, so a
	/// different limit or price set elsewhere would not show here.
	/// </summary>
	public static string STR_RENAME_CONTENT = "[FFFFFF]请输入您要修改的植物名字，最多12个字符。\n改名一次需要[-]【钻石x50】";
	public static string STR_INPUT_NAME = "请输入名字";
	public static string STR_RENAME = "更  改";
	public static string STR_SELL = "卖  出";
	public static string STR_USE = "使  用";
	public static string STR_SELL_COST = "卖出获得:";
	
	public static string STR_TAKE_TIP = "恭喜您领取获得：";
	public static string STR_OWNED_NUM = "持有数：";
	
	/// <summary>
	/// The three parts read as one promotion line; the double-diamond bonus and the once-per-player
	/// rule exist here only as text.
	/// </summary>
	public static string STR_CHARGE_TIP_1 = "活动商品：首次充值，可获得"; 
	public static string STR_CHARGE_TIP_2 = "双倍钻石";
	public static string STR_CHARGE_TIP_3 = "奖励！每位玩家仅限1次";
	public static string STR_ONLY_SELL = "仅售";
	public static string STR_CHARGE = "充值";
	
	public static string STR_DB_INSERT_FAILED = "插入失败！";
	public static string STR_LOGIN_TIMEOUT = "登录超时，请重新登录";
	public static string STR_RELOGIN = "重  登";
	public static string STR_RETRY = "重  试";
	
	public static string STR_EXIT_GAME = "确定离开游戏？";
	public static string STR_CONNECT_SERVER_FAILED = "连接服务器失败";
	public static string STR_RESOURCE_UPDATE_SUCCESS = "资源更新成功";
	public static string STR_CHECK_RESOURCE_UPDATE = "正在检测版本更新，请稍候...";
	public static string STR_RESOURCE_BEGIN_UPDATE = "正在更新资源，请稍候...";
	public static string STR_RESOURCE_UPDATING = "更新资源中，请稍候...";
	public static string STR_APK_BEGIN_UPDATE = "正在更新版本，请稍候...";
	public static string STR_APK_UPDATING = "版本更新中，请稍候...";
	public static string STR_UPDATE = "更新";
	public static string STR_SKIP = "跳过";
	
	public static string STR_NO_TCARD = "请插入手机存储卡";
	public static string STR_CHECK_SDK_RESOURCE = "检查资源,请稍候...";
	public static string STR_COPY_SDK_RESOURCE = "正在为首次启动准备资源，请稍候...";
	public static string STR_COMPLET_SDK_RESOURCE = "发现资源缺失，正在修复，请稍候...";
	public static string STR_COPY_SDK_RESOURCE_FAILED = "释放资源出现问题，请重新安装游戏";
	public static string STR_COMPLET_SDK_RESOURCE_FAILED = "补全资源出现问题，请重新安装游戏";
	
	/// <summary>
	/// Joined as "产量将从" + 100 + "金币提升至" + 150 + "金币。" this says output rises from 100 to 150 gold;
	/// _4 then starts a cost section on new lines, _5 opens a teal tag before the diamond count and
	/// _6 closes it and ends the line.
	/// </summary>
	public static string STR_GOLD_UPDATE_TIP_1 = "产量将从";
	public static string STR_GOLD_UPDATE_TIP_2 = "金币提升至";
	public static string STR_GOLD_UPDATE_TIP_3 = "金币。";
	public static string STR_GOLD_UPDATE_TIP_4 = "\n升级需要:\n";
	public static string STR_GOLD_UPDATE_TIP_5 = "[08B9AD]【钻石】x";
	public static string STR_GOLD_UPDATE_TIP_6 = "[-]\n";
	public static string STR_UPGRADE = "升  级";
	public static string STR_GOLD_UPDATE_NEED_PLAYER_LEVEL_1 = "升级需要玩家[08B9AD]等级";
	public static string STR_GOLD_UPDATE_NEED_PLAYER_LEVEL_2 = "[-]";
	public static string STR_GOLD_MAX_LEVEL = "金矿达到最大等级";
	/// <summary>
	/// Three speed-up confirmations for paying with diamonds only, diamonds plus gold, or gold
	/// only; in each the first part opens a teal tag that the next part closes with [-] right after
	/// the amount.
	/// </summary>
	public static string STR_GOLD_SPEED_INFO_NO_COIN_1 = "您确定用[08B9AD]【钻石】x";
	public static string STR_GOLD_SPEED_INFO_NO_COIN_2 = "[-],加速金矿吗？";
	public static string STR_GOLD_SPEED_INFO_1 = "您确定用[08B9AD]【钻石】x";
	public static string STR_GOLD_SPEED_INFO_2 = "[-],[08B9AD]【金币】x";
	public static string STR_GOLD_SPEED_INFO_3 = "[-]加速金矿吗？";
	public static string STR_GOLD_SPEED_INFO_NO_DIAMOND_1 = "您确定用[08B9AD]【金币】x";
	public static string STR_GOLD_SPEED_INFO_NO_DIAMOND_2 = "[-]加速金矿吗？";
	public static string STR_SPEED = "加  速";
	public static string STR_GOLD_ADD = "金币+";
	
	/// <summary>
	/// The length rules (3-12 English or 2-6 Chinese characters) are stated only in the text;
	/// STR_PLANT_NAME_INVALID_TIP repeats them for plant names.
	/// </summary>
	public static string STR_NICKNAME_INVALID = "昵称长度应为英文字符3-12，简体中文字符2-6";
	
	public static string STR_DEL_MAIL = "您确定要删除此邮件？";
	
	public static string STR_TAKE_TITLE = "恭喜您领取获得：";
	public static string STR_TAKE_SUC = "领取成功";
	
	public static string STR_YOU_WIN = "恭喜你赢了";
	public static string STR_YOU_LOST = "你输了";
	public static string STR_YOU_EQUAL = "平局";
	
	/// <summary>
	/// A defense report joins as "[4ED404]我[-] 遭到 [FE0000]" + name + "[-] 偷袭,\n" followed by one of
	/// the outcome strings below, giving a green 我 and a red opponent name.
	/// </summary>
	public static string STR_PVP_BE_ATTACKED_1 = "[4ED404]我[-] 遭到 [FE0000]";
	public static string STR_PVP_BE_ATTACKED_2 = "[-] 偷袭,\n";
	public static string STR_PVP_BE_ATTACKED_EQUAL = "大战300回合不分胜负！";
	public static string STR_PVP_BE_ATTACKED_WIN = "幸亏技高一筹, 狠狠的教训了他, 获得胜利！";
	/// <summary>
	/// The purple tag closes before the trailing space, so a rank number appended after it appears
	/// in the default color.
	/// </summary>
	public static string STR_PVP_BE_ATTACKED_FAILED = "毫无防备, 最终落败！[AE1BF3]排名降至 [-]";
	public static string STR_PVP_ATTACK_1 = "[4ED404]我[-] 找 [FE0000]";
	public static string STR_PVP_ATTACK_2 = "[-] 挑战,";
	/// <summary>
	/// Ends with +, so the honor points earned are appended right after it, as in 荣誉积分 +5.
	/// </summary>
	public static string STR_PVP_ATTACK_EQUAL = "\n大战300回合不分胜负！[1BF4AA]荣誉积分[-] +";
	public static string STR_PVP_ATTACK_WIN_1 = "[4ED404]我[-] 完美的战胜了 [FE0000]";
	public static string STR_PVP_ATTACK_WIN_2 = "[-] ,\n打的他满地找牙, [AE1BF3]排名升至[-] ";
	public static string STR_PVP_ATTACK_WIN_3 = ", [1BF4AA]荣誉积分[-] +";
	public static string STR_PVP_ATTACK_FAILED = "\n可惜只差一招, 不幸落败！排名不变, [1BF4AA]荣誉积分[-] +";
	/// <summary>
	/// Wraps a count in parentheses, as (后退了3名) for dropping three places; the FORWARD pair gives
	/// the rising form.
	/// </summary>
	public static string STR_PVP_BACK_1 = "(后退了";
	public static string STR_PVP_BACK_2 = "名)";
	public static string STR_PVP_FORWARD_1 = "(前进了";
	public static string STR_PVP_FORWARD_2 = "名)";
	/// <summary>
	/// The eight parts alternate with values: challenges made, times challenged, wins, losses,
	/// draws, win rate, honor points and arena rank. STR_PVP_TOTAL_INFO_7 begins with %, so the
	/// value before it is a percentage, e.g. 60 shows as 60%.
	/// </summary>
	public static string STR_PVP_TOTAL_INFO_1 = "今天你总共挑战[4ED404]";
	public static string STR_PVP_TOTAL_INFO_2 = "[-]次！被其他玩家挑战[4ED404]";
	public static string STR_PVP_TOTAL_INFO_3 = "[-]次！\n[4ED404]胜利：[-]";
	public static string STR_PVP_TOTAL_INFO_4 = " [FE0000]  失败[-]：";
	public static string STR_PVP_TOTAL_INFO_5 = " [2CA5DD]  平[-]：";
	public static string STR_PVP_TOTAL_INFO_6 = " [DADD1F]  胜率[-]：";
	public static string STR_PVP_TOTAL_INFO_7 = "%\n[1BF4AA]累计获得荣誉积分[-]：";
	public static string STR_PVP_TOTAL_INFO_8 = "\n[DADD1F]当前竞技场排名[-]：";
	
	public static string STR_PVP_NO_EVENT = "今天您无战报信息";
	public static string STR_EVENT_NUM_1 = "最近 [4ED404]";
	public static string STR_EVENT_NUM_2 = "[-] 条挑战纪录:";
	public static string STR_EVENT_NUM_0 = "最近没有挑战纪录";
	/// <summary>
	/// Ends with x, so the diamond count for one more challenge is appended directly after it.
	/// </summary>
	public static string STR_PVP_COST_DIAMOND = "您今天免费挑战次数已用完，继续挑战将消耗【钻石】x";
	public static string STR_CHALLENGE = "挑  战";
	
	
	
	public static string STR_QUALITY_MAX = "您的植物品质已经达到最高级别";
	/// <summary>
	/// A literal [ sits after the color tag and its matching ] opens _2, so "您确定用[33D2CD][钻石" + 50
	/// + "][-]提升植物品质吗?..." shows a colored [钻石50]. _3 and _4 start with % for the attribute bonus
	/// and the success rate.
	/// </summary>
	public static string STR_QUALITY_UP_1 = "您确定用[33D2CD][钻石";
	public static string STR_QUALITY_UP_2 = "][-]提升植物品质吗?下级别增加属性+[33D2CD]";
	public static string STR_QUALITY_UP_3 = "%[-]\n\n成功率：  [95DB3A]";
	public static string STR_QUALITY_UP_4 = "%[-]";
	/// <summary>
	/// Joined with a cost of 20 between them, the teal tag wraps 20钻石 and the rest of the sentence
	/// stays in the default color.
	/// </summary>
	public static string STR_APTITUDE_UP_1 = "刷新资质一次消耗[33D2CD]";
	public static string STR_APTITUDE_UP_2 = "钻石[-]，有几率提升植物资质，植物进化后有几率刷新资质";
	public static string STR_APTITUDE_UP_SUC = "刷新资质成功";
	/// <summary>
	/// Same texts as STR_FREE_SUC and STR_FREE_CONFIRM, held in separate fields.
	/// </summary>
	public static string STR_CAPTIVE_SUC = "放生成功";
	public static string STR_CAPTIVE_CONFIRM = "确定放生该植物吗？";
	
	public static string STR_UPGRADE_SKILL = "您可以强化此技能.";
	/// <summary>
	/// The red tag opened in _1 closes at the end of _2, so "[ff0000]植物" + 10 + "级可以强化[-]" shows
	/// the whole requirement in red; the STUDY pair below follows the same pattern.
	/// </summary>
	public static string STR_UPGRADE_NOT_ARRIVE_MIN_LEVEL_1 = "[ff0000]植物";
	public static string STR_UPGRADE_NOT_ARRIVE_MIN_LEVEL_2 = "级可以强化[-]";
	public static string STR_UPGRADE_SKILL_ARRIVE_MAX_LEVEL = "[ff0000]此技能已达最大等级[-]";
	public static string STR_STUDY_SKILL = "您可以学习此技能.";
	public static string STR_STUDY_NOT_ARRIVE_MIN_LEVEL_1 = "[ff0000]植物";
	public static string STR_STUDY_NOT_ARRIVE_MIN_LEVEL_2 = "级可以学习[-]";
	public static string STR_STUDY_SKILL_ARRIVE_MAX_LEVEL = "[ff0000]此技能已达最大等级[-]";
	public static string STR_UPGRADE_COST_1 = "每次消耗 :";
	public static string STR_UPGRADE_COST_2 = "强化成功率 : ";
	
	public static string STR_BEGIN_GAME = "开始游戏";
	public static string STR_BEGIN_EXPLOID = "开始冒险";
	public static string STR_CONTINUE_GAME = "继续游戏";
	public static string STR_CURRENT_SERVER_SELECT = "当前选择";
	public static string STR_SERVER_LIST = "可选服务器";
	public static string STR_NEW_TOUR_TIP = "英雄\n开始新的冒险旅程吗？";
	public static string STR_NEW_TOUR = "新的旅程";
	
	
	public static string STR_CONTINUE_LOGIN_TIP = "保持连续登录5天以上，每天可以领取大量金币和钻石哦~";
	
	public static string STR_MAIL_SENDER = "发件人：";
	public static string STR_MAIL_TITLE = "标   题：";
	/// <summary>
	/// The run of spaces leaves room inside the text where a count belongs; the number itself is
	/// not part of either string.
	/// </summary>
	public static string STR_TOTAL_MAIL_CNT = "共        封，";
	public static string STR_UNREAD_MAIL_CNT = "未读        封";
	
	public static string STR_STUDY_SKILL_COST_TIP = "学习技能消耗：";
	public static string STR_STUDY = "学 习"; 
	
	public static string STR_SKILL_LIST = "技能列表";
	public static string STR_UPGRADE_SKILL_COST_TIP = "每次消耗 :";
	public static string STR_EQUIP = "装备";
	public static string STR_SKILL_UPGRADE = "强化";
	
	public static string STR_SKILL_SLOT_EMPTY = "技能栏位空"; 
	/// <summary>
	/// Slot labels for common, epic and supreme quality plants; epic and supreme match the names of
	/// quality levels 6 and 10.
	/// </summary>
	public static string STR_SKILL_SLOT_COMMON_QUALITY_USE = "普通品质植物专用";
	public static string STR_SKILL_SLOT_QUALITY_2 = "史诗品质植物专用";
	public static string STR_SKILL_SLOT_QUALITY_3 = "至尊品质植物专用";
	
	public static string STR_BUY_NUM = "数量：";
	public static string STR_BUY_TOTAL = "总计：";
	
	public static string STR_TASK_GET_ERR = "获取失败";
	
	public static string STR_NOT_PLAYOVER_ALL_COMMON_STAGE = "通关当前副本普通难度后才能选择英雄难度";
	public static string STR_CAN_NOT_SLIVER_NOT_PLAYOVER_ALL_COMMON_STAGE = "通关副本后才能拯救植物";
	public static string STR_NO_HAVE_PLANT = "你没有发现可以捕捉的植物，请下次再来。";
	
	/// <summary>
	/// 至 means "to" and sits between the two ends of a range, as 1至10.
	/// </summary>
	public static string STR_MIDDLE = "至"; 
	
	public static string STR_CHARGE_REQ_SUC = "充值请求已提交，将在几分钟后到账，请稍后查看系统邮件";
	public static string STR_CHARGE_FAILED = "充值失败，请稍后再试";
	
	public static string STR_NO_NOTICE_TITLE = "无公告";
	public static string STR_NO_NOTICE_DES = "暂无公告";
	
	public static string STR_CHANGE_ACCOUNT = "确定切换账号？";
	
	#region STR_QUALITY_LEVELX
	/// <summary>
	/// The ten names run from 劣质 (inferior) at level 1 up to 至尊 (supreme) at level 10, matching the
	/// number in each field name.
	/// </summary>
	public static string STR_QUALITY_LEVEL_1_NAME = "劣质";
	public static string STR_QUALITY_LEVEL_2_NAME = "普通";
	public static string STR_QUALITY_LEVEL_3_NAME = "优秀";
	public static string STR_QUALITY_LEVEL_4_NAME = "精良";
	public static string STR_QUALITY_LEVEL_5_NAME = "极品";
	public static string STR_QUALITY_LEVEL_6_NAME = "史诗";
	public static string STR_QUALITY_LEVEL_7_NAME = "传说";
	public static string STR_QUALITY_LEVEL_8_NAME = "战神";
	public static string STR_QUALITY_LEVEL_9_NAME = "魔王";
	public static string STR_QUALITY_LEVEL_10_NAME = "至尊";
	#endregion
	
	public static string STR_INSTANCE_MODE_COMMON = "普通";
	public static string STR_INSTANCE_MODE_DIFFICULTY = "噩梦";
	
	/// <summary>
	/// Eight elemental families numbered 1 to 8: light, wind, fire, divine, dark, water, thunder
	/// and ghost.
	/// </summary>
	public static string STR_FAMILY_1 = "光系";
	public static string STR_FAMILY_2 = "风系";
	public static string STR_FAMILY_3 = "火系";
	public static string STR_FAMILY_4 = "神系";
	public static string STR_FAMILY_5 = "暗系";
	public static string STR_FAMILY_6 = "水系";
	public static string STR_FAMILY_7 = "雷系";
	public static string STR_FAMILY_8 = "鬼系";
	
	/// <summary>
	/// 万 means ten thousand and serves as a unit suffix after a shortened number.
	/// </summary>
	public static string STR_TEN_THOUSAND = "万";
	
	public static string STR_ATTACK_TYPE_NEAR = "近战";
	public static string STR_ATTACK_TYPE_FAR = "远程";
	
	public static string STR_NAME_MUST_NOT_EMPTY = "名字不能为空";
	public static string STR_PLANT_NAME_INVALID_TIP = "植物昵称长度应为英文字符3-12，简体中文字符2-6";
	public static string STR_DIAMOND_NOT_ENOUGH = "您的钻石余额不足";
	public static string STR_CHANGE_PLANTNAME_SUC = "名字修改成功";
	
	/// <summary>
	/// The health texts refer to 体力, the stamina value; the zero case has its own message in
	/// STR_HEALTHCOMPLEMENT_WRONG_VALUE.
	/// </summary>
	public static string STR_HEALTHCOMPLEMENT_HEALTHFULL_TOAST = "您的体力值已满！";
	public static string STR_HEALTHCOMPLEMENT_CHARGE_TOAST = "您所持有的钻石不足，请即时充值！";
	public static string STR_HEALTHCOMPLEMENT_WRONG_VALUE = "补充体力值不能为0！";
	/// <summary>
	/// Joined as "成功补充" + 20 + "点体力!今日您还可以购买体力" + 40 + "点" this reports 20 points restored and 40
	/// more purchasable today.
	/// </summary>
	public static string STR_HEALTHCOMPLEMENT_COMPLEMENT_SUCCESS_1 = "成功补充";
	public static string STR_HEALTHCOMPLEMENT_COMPLEMENT_SUCCESS_2 = "点体力!今日您还可以购买体力";
	public static string STR_HEALTHCOMPLEMENT_COMPLEMENT_SUCCESS_3 = "点";
	public static string STR_HEALTHCOMPLEMENT_TIP = "提升VIP等级能购买更多体力！";
	public static string STR_HEALTHCOMPLEMENT_TITLE_AND_VALUE = "补充体力";
	public static string STR_HEALTHCOMPLEMENT_DIAMOND_COST = "[FFFFFF]需要花费:[-]";
	public static string STR_HEALTHCOMPLEMENT_OK_BUTTON = "补  充";
	
	/// <summary>
	/// Starts with a space, and the white tag it opens is closed at the start of _2, so the VIP
	/// level between them is white and the end date after _2 is white until its own closing tag.
	/// </summary>
	public static string STR_VIP_LEVELANDENDTIME_1 = " 当前VIP至尊等级为 [FFFFFF]";
	public static string STR_VIP_LEVELANDENDTIME_2 = "[-] 级，截止至 [FFFFFF]";
	public static string STR_VIP_MAX_LEVEL = "您的VIP等级已达最大等级";
	public static string STR_VIP_GRAB_TIP = "左右滑动查看上下级VIP特权";
	public static string STR_VIP_TOTAL_DIAMOND = "累计充值：";
	public static string STR_VIP_CHARGE_SUCCESS = "充值请求已提交，几分钟后到账，请稍后查看系统邮件";
	public static string STR_VIP_CHARGE_FAILED = "充值失败，请稍后再试";
	public static string STR_VIP_BECOME_VIP = "恭喜您成为会员！";
	public static string STR_VIP_CHARGE_TOAST = "您所持有的钻石不足，请即时充值！";
	public static string STR_VIP_RETURN_BUTTON = "返  回";
	public static string STR_VIP_CHARGE_OK_BUTTON = "充  值";
	/// <summary>
	/// Joined as "您确定用[0CE1CF]【钻石" + 300 + "】[-]购买" + item + "吗?" the diamond price shows inside
	/// colored 【】 brackets.
	/// </summary>
	public static string STR_VIP_BUY_VIP_1 = "您确定用[0CE1CF]【钻石";
	public static string STR_VIP_BUY_VIP_2 = "】[-]购买";
	public static string STR_VIP_BUY_VIP_3 = "吗?";
	/// <summary>
	/// The three date words serve as year, month and day suffixes after each number.
	/// </summary>
	public static string STR_VIP_DATE_YEAR = "年";
	public static string STR_VIP_DATE_MONTH = "月";
	public static string STR_VIP_DATE_DAY = "日";
	public static string STR_VIP_GRAB_TOTAL = "级VIP享受特权";
	public static string STR_VIP_DATA_ERROR = "数据出错";
	
	/// <summary>
	/// Wraps a count: "当前可参加" + 3 + "个活动" reads "3 activities available now".
	/// </summary>
	public static string STR_ACTIVITY_CURRENT_NUM_1 = "当前可参加";
	public static string STR_ACTIVITY_CURRENT_NUM_2 = "个活动";
	public static string STR_ACTIVITY_DETAIL_TITLE = "详情";
	public static string STR_ACTIVITY_TIME = "活动时间:";
	public static string STR_ACTIVITY_CONTENT = "活动内容:";
	public static string STR_ACTIVITY_PRIZE = "活动奖励:";
	public static string STR_ACTIVITY_GET_PRIZE_TIP = "恭喜您领取获得:";
	
	public static string STR_MATERIAL_TIP = "合成是玩家获得高等级物品的重要途径之一！更有传说植物的进化材料及稀有宝箱等珍宝~";
	public static string STR_MATERIAL_NUM = "请输入合成个数";
	public static string STR_MATERIAL_SUCCESS = "恭喜您合成获得:";
	public static string STR_MATERIAL_FAILED = "您没有材料";
	public static string STR_MATERIAL_EXPECT = "敬请期待";
	public static string STR_MATERIAL_MAP_TITLE = "合成表";
	public static string STR_MATERIAL_OK_BUTTON = "合  成";
	
	public static string STR_PLAYERINFO_TITLE = "玩家资料";
	public static string STR_PLAYERINFO_ID_MANAGET_BUTTON = "账号管理";
	public static string STR_PLAYERINFO_CHANGE_ID_BUTTON = "账号切换";
	public static string STR_PLAYERINFO_CHANGE_ID_TIP = "确定切换账号?";
	
	/// <summary>
	/// Same text as STR_NOT_PLAYOVER_ALL_COMMON_STAGE, in a separate field.
	/// </summary>
	public static string STR_INSTANCE_HARD_MODE_LIMIT_TOAST = "通关当前副本普通难度后才能选择英雄难度";
	public static string STR_INSTANCE_UNKNOWN_INSTANCE = "未知空间";
	public static string STR_INSTANCE_UNKNOWN_STAGE = "异空间";
	
	public static string STR_STAGE_BATTLE_BUTTON = "开始战斗";
	public static string STR_STAGE_QUICK_BATTLE_BUTTON = "快速战斗";
	
	public static string STR_WORLD_MAP_NULL = "尚未开放";
	
	public static string STR_PLANT_ARRAY_1 = "等级";
	public static string STR_PLANT_ARRAY_2 = "出战";
	public static string STR_PLANT_ARRAY_3 = "只植物";
	/// <summary>
	/// Joined with a count between them, e.g. 3, it reads "at your current level only 3 plants can
	/// fight".
	/// </summary>
	public static string STR_PLANT_BATTLE_TEAM_NUM_ARRIVE_MAX_1 = "哎呀,你当前等级只能出战";
	public static string STR_PLANT_BATTLE_TEAM_NUM_ARRIVE_MAX_2 = "个植物";
	
	public static string STR_BATTLE_LOST_BY_PLAYER = "十分不幸，你被对手完爆！\n建议你通过以下途径强化实力！！";
	public static string STR_BATTLE_LOST_BY_INSTANCE = "十分不幸，你被怪物完爆！\n建议你通过以下途径强化实力！！";
	/// <summary>
	/// The rank placed between the parts appears in white, as 完爆对手！排名升至 [ffffff]8[-] 名.
	/// </summary>
	public static string STR_BATTLE_WIN_1 = "完爆对手！排名升至 [ffffff]";
	public static string STR_BATTLE_WIN_2 = "[-] 名";
	
	public static string STR_MAX_LEVEL = "最大等级";
	
	/// <summary>
	/// The seven story lines are numbered in telling order, from the peaceful village to the call
	/// to set out.
	/// </summary>
	public static string STR_STORY_1 = "神秘的安达拉浮岛，和谐静逸的风车村，淳朴的村民和魔法植物在这里快乐地生活了一百多年......";
	public static string STR_STORY_2 = "有一天，邪恶的大魔王来到了这个岛上，他发现了岛上神秘的水晶能量，并企图占有它。";
	public static string STR_STORY_3 = "趁着夜幕，大魔王带着他的爪牙，偷袭了风车村，不仅抢走了魔法水晶球，还抓走了魔法植物。";
	public static string STR_STORY_4 = "厄运的骤然降临，使整个风车村都陷入了极度的恐慌。";
	public static string STR_STORY_5 = "邪恶的气息笼罩着安达拉浮岛，突如其来的灾难将村民推进了苦痛的深渊。";
	public static string STR_STORY_6 = "村民向训练师和他们的植物伙伴们求助，只有战斗，才能化解灾难！";
	public static string STR_STORY_7 = "拯救世界，打败大魔王，救出小伙伴！  植物大冒险，出发！！";
	
	/// <summary>
	/// Activity status labels, like the buttons, keep a space between each character.
	/// </summary>
	public static string STR_ACTIVITY_DOING = "进 行 中";
	public static string STR_ACTIVITY_NOT_COMPLETE = "未 完 成";
	public static string STR_ACTIVITY_TAKE = "已 领 取";
	public static string STR_ACTIVITY_NOT_TAKE = "领 取";
	
	public static string STR_WAREHOUSE_FULL = "背包已满，东西放入临时背包，请及时处理";
	
	public static string STR_LACK_RESOURCE_UPDATE_ALL = "全部下载";
	public static string STR_LACK_RESOURCE_UPDATE_PART = "部分下载";
	public static string STR_LACK_RESOURCE_UPDATE_NOT_DOWNLOAD = "以后再说";
	public static string STR_LACK_RESOURCE_UPDATE_TIP_CONTENT = "检测到有需要更新的资源，为获得更佳的游戏体验，建议你使用全部下载。";
	public static string STR_LACK_RESOURCE_UPDATE_PART_TIP_CONTENT = "是否确认更新需要下载的资源？";
	/// <summary>
	/// The warning that a full download exits the game is text only; nothing in this class enforces
	/// it.
	/// </summary>
	public static string STR_LACK_RESOURCE_UPDATE_ALL_TIP_CONTENT = "选择“全部下载”会退出游戏，是否确认更新？";
	public static string STR_LACK_UPDATING_PART_TIP = "正在更新文件，请稍候...";
	
	/// <summary>
	/// Returns its argument as is, with no lookup or translation, so getString(StringInfo.STR_OK)
	/// yields the same reference as StringInfo.STR_OK and a null argument yields null.
	/// </summary>
	public static string getString(string str)
	{
		return str;
	}
}
