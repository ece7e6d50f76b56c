<%@ Page Language="C#" AutoEventWireup="false" Inherits="CaldaLor.Controller.guestbooklist" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>留言列表</title></head>
<body>
<h1><%: sortinfo.name %>留言列表</h1>
<% foreach (var item in _guestbooklist) { %>
<div class="guestbook">
  <h3><%: item.title %></h3>
  <p>留言人：<%: item.name %> 时间：<%: item.postdatetime %></p>
  <p><%: item.content %></p>
  <% if (item.reply != "") { %><p>回复：<%: item.reply %></p><% } %>
</div>
<% } %>
<p>
<% for (int i = 1; i <= (pager.total + pager.pagesize - 1) / pager.pagesize; i++) { %>
<a href="guestbooklist.aspx?sortid=<%= sortid %>&amp;pageindex=<%= i %>&amp;pagesize=<%= pager.pagesize %>"><%= i %></a>
<% } %>
</p>
</body>
</html>
