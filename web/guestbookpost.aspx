<%@ Page Language="C#" AutoEventWireup="false" Inherits="CaldaLor.Controller.guestbookpost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>在线留言</title></head>
<body>
<% if (ispost) { %><p>留言已收到，审核后显示。</p><% } %>
<form method="post">
<p>姓名：<input name="name" /> 性别：<select name="sex"><option>男</option><option>女</option></select></p>
<p>身份证：<input name="idcard" /> 电话：<input name="phone" /> 邮箱：<input name="email" /></p>
<p>单位：<input name="company" /></p>
<p>标题：<input name="title" /></p>
<p>内容：<textarea name="content"></textarea></p>
<p><input type="submit" value="提交留言" /></p>
</form>
</body>
</html>
